#pragma warning disable 1591

namespace PlanBuilderDAL
{
    using System;
    using System.Collections.Generic;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute( "xsd", "4.8.3761.0" )]
    [Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute( "code" )]
    [System.Xml.Serialization.XmlTypeAttribute( AnonymousType = true )]
    public class CheckListXML : IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        private bool cb1Field;

        private bool cb2Field;

        private string contentField;

        public CheckListXML()
        {
            cb1 = false;
            cb2 = false;
        }

        public List<CheckListXML> ItemCheckListXML( ContentItemXML item )
        {
            if ( item == null ) return null;
            return item.checkList;
        }

        public static void Copy( CheckListXML dest, CheckListXML src )
        {
            dest.cb1 = src.cb1;
            dest.cb2 = src.cb2;
            dest.content = src.content;
        }

        public void Dispose()
        {
            if ( PropertyChanged == null ) return;
            foreach ( var t in PropertyChanged.GetInvocationList() ) PropertyChanged -= (System.ComponentModel.PropertyChangedEventHandler) t;
        }

        /// <remarks/>
        public bool cb1
        {
            get
            {
                return this.cb1Field;
            }
            set
            {
                if ( ( !this.cb1Field.Equals( value ) ) )
                {
                    this.cb1Field = value;
                    this.OnPropertyChanged( "cb1" );
                }
                else
                {
                    this.cb1Field = value;
                    this.OnPropertyChanged( "cb1" );
                }
            }
        }

        /// <remarks/>
        public bool cb2
        {
            get
            {
                return this.cb2Field;
            }
            set
            {
                if ( ( !this.cb2Field.Equals( value ) ) )
                {
                    this.cb2Field = value;
                    this.OnPropertyChanged( "cb2" );
                }
                else
                {
                    this.cb2Field = value;
                    this.OnPropertyChanged( "cb2" );
                }
            }
        }

        /// <remarks/>
        public string content
        {
            get
            {
                return this.contentField;
            }
            set
            {
                if ( ( this.contentField != null ) )
                {
                    if ( ( this.contentField.Equals( value ) != true ) )
                    {
                        this.contentField = value;
                        this.OnPropertyChanged( "content" );
                    }
                }
                else
                {
                    this.contentField = value;
                    this.OnPropertyChanged( "content" );
                }
            }
        }

        private static System.Xml.Serialization.XmlSerializer serializer;

        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if ( ( serializer == null ) )
                {
                    serializer = new System.Xml.Serialization.XmlSerializer( typeof( CheckListXML ) );
                }
                return serializer;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged( string propertyName )
        {
            var propertyChanged = this.PropertyChanged;
            if ( ( propertyChanged != null ) )
            {
                propertyChanged( this, new System.ComponentModel.PropertyChangedEventArgs( propertyName ) );
            }
        }

        public virtual string Serialize()
        {
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream memoryStream = null;
            try
            {
                memoryStream = new System.IO.MemoryStream();
                Serializer.Serialize( memoryStream, this );
                memoryStream.Seek( 0, System.IO.SeekOrigin.Begin );
                streamReader = new System.IO.StreamReader( memoryStream );
                var xmlDocument = streamReader.ReadToEnd();
                return xmlDocument;
            }
            finally
            {
                if ( ( streamReader != null ) )
                {
                    streamReader.Dispose();
                }
                if ( ( memoryStream != null ) )
                {
                    memoryStream.Dispose();
                }
            }
        }

        public static bool Deserialize( string xml, out CheckListXML obj, out System.Exception exception )
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize( xml );
                return true;
            }
            catch ( System.Exception ex )
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize( string xml, out CheckListXML obj )
        {
            System.Exception exception = null;
            return Deserialize( xml, out obj, out exception );
        }

        public static CheckListXML Deserialize( string xml )
        {
            System.IO.StringReader stringReader = null;
            try
            {
                stringReader = new System.IO.StringReader( xml );
                return ( (CheckListXML) ( Serializer.Deserialize( System.Xml.XmlReader.Create( stringReader ) ) ) );
            }
            finally
            {
                if ( ( stringReader != null ) )
                {
                    stringReader.Dispose();
                }
            }
        }

        public virtual bool SaveToFile( string fileName, out System.Exception exception )
        {
            exception = null;
            try
            {
                SaveToFile( fileName );
                return true;
            }
            catch ( System.Exception e )
            {
                exception = e;
                return false;
            }
        }

        public virtual void SaveToFile( string fileName )
        {
            System.IO.StreamWriter streamWriter = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo( fileName );
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine( xmlString );
                streamWriter.Close();
            }
            finally
            {
                if ( ( streamWriter != null ) )
                {
                    streamWriter.Dispose();
                }
            }
        }

        public static bool LoadFromFile( string fileName, out CheckListXML obj, out System.Exception exception )
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile( fileName );
                return true;
            }
            catch ( System.Exception ex )
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile( string fileName, out CheckListXML obj )
        {
            System.Exception exception = null;
            return LoadFromFile( fileName, out obj, out exception );
        }

        public static CheckListXML LoadFromFile( string fileName )
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream( fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read );
                sr = new System.IO.StreamReader( file );
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize( xmlString );
            }
            finally
            {
                if ( ( file != null ) )
                {
                    file.Dispose();
                }
                if ( ( sr != null ) )
                {
                    sr.Dispose();
                }
            }
        }

        public virtual CheckListXML Clone()
        {
            return ( (CheckListXML) ( this.MemberwiseClone() ) );
        }
    }
}

#pragma warning restore 1591
