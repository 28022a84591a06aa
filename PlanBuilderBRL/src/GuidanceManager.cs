/*
 * Acts as the one shared manager for a plan's response data and the files around it. The private
 * constructor sets per-user file paths under the roaming application data folder, and the static
 * Instance property creates a single object on first use, so all callers share the same loaded
 * response, config and change flags. Properties attach company, signature and product step objects
 * to the loaded response when first read, and the Config getter loads Config.xml or creates and
 * saves a default one. A family of Updated flags raises the matching change event only when a flag
 * is set to true. File helpers copy master guidance and database files from the working directory
 * into the user folder, and copy a plan's directory tree and database next to a plan file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using PlanBuilderDAL;

using System.IO;

namespace PlanBuilderBRL
{
	public partial class GuidanceManager
	{
		private const string DOCUMENTS = "Documents";
		private const string DB_EXT = "sqlite";

		/// <summary>
		/// Full paths to the per-user config and guidance files, fixed once by the constructor and
		/// never changed in this code.
		/// </summary>
		private string m_ConfigFileName;
		private string m_GuidanceFileName;
		private string m_GuidanceCustomFileName;

		/// <summary>
		/// Stays null until the first Company read, which creates it and links it into m_Response.
		/// </summary>
		private PlanBuilderDAL.CompanyXML m_Company = null;

		private PlanBuilderDAL.SignatureXML m_Signature = null;

		/// <summary>
		/// Starts as an empty list rather than null, so ProStep returns this list unless the field
		/// is later set to null.
		/// </summary>
		private System.Collections.Generic.List<PlanBuilderDAL.PSProdSteps> m_ProStep = new System.Collections.Generic.List<PlanBuilderDAL.PSProdSteps>();
		private PlanBuilderDAL.ConfigXML m_Config = null;

		/// <summary>
		/// One unnumbered list plus nine numbered ones; each numbered list pairs with the Updated
		/// flag, change event and by-ID dictionary that share its number.
		/// </summary>
		private SimpleFilteredList<ContentItemRecord> m_ResponseItems;
		private SimpleFilteredList<ContentItemRecord1> m_ResponseItems1;
		private SimpleFilteredList<ContentItemRecord1> m_ResponseItems2;
		private SimpleFilteredList<ContentItemRecord1> m_ResponseItems3;
		private SimpleFilteredList<ContentItemRecord1> m_ResponseItems4;
		private SimpleFilteredList<ContentItemRecord1> m_ResponseItems5;
		private SimpleFilteredList<ContentItemRecord1> m_ResponseItems6;
		private SimpleFilteredList<ContentItemRecord1> m_ResponseItems7;
		private SimpleFilteredList<ContentItemRecord1> m_ResponseItems8;
		private SimpleFilteredList<ContentItemRecord1> m_ResponseItems9;

		private PlanBuilderDAL.ResponseXML m_Response = null;
		private string m_ResponseFileName = null;
		/// <summary>
		/// Each flag records unsaved changes for its list; the setters raise an event only when a
		/// flag turns true.
		/// </summary>
		private bool m_ResponseUpdated = false;

		private bool m_Response1Updated = false;
		private bool m_Response2Updated = false;
		private bool m_Response3Updated = false;
		private bool m_Response4Updated = false;
		private bool m_Response5Updated = false;
		private bool m_Response6Updated = false;
		private bool m_Response7Updated = false;
		private bool m_Response8Updated = false;
		private bool m_Response9Updated = false;

		/// <summary>
		/// Keyed by item id across all levels, the same shape that CreateGuidanceByIDs builds.
		/// </summary>
		private System.Collections.Generic.SortedDictionary<string, object> m_ResponseByIDs = null;
		private System.Collections.Generic.SortedDictionary<string, object> m_ResponseBy1IDs = null;
		private System.Collections.Generic.SortedDictionary<string, object> m_ResponseBy2IDs = null;
		private System.Collections.Generic.SortedDictionary<string, object> m_ResponseBy3IDs = null;
		private System.Collections.Generic.SortedDictionary<string, object> m_ResponseBy4IDs = null;
		private System.Collections.Generic.SortedDictionary<string, object> m_ResponseBy5IDs = null;
		private System.Collections.Generic.SortedDictionary<string, object> m_ResponseBy6IDs = null;
		private System.Collections.Generic.SortedDictionary<string, object> m_ResponseBy7IDs = null;
		private System.Collections.Generic.SortedDictionary<string, object> m_ResponseBy8IDs = null;
		private System.Collections.Generic.SortedDictionary<string, object> m_ResponseBy9IDs = null;

		private string m_PlanDirectory = null;
		private string m_PlanDocumentsDirectory = null;

		/// <summary>
		/// Private so that instances come only from Instance; all file paths are derived from one
		/// per-user folder, which is created if it does not yet exist.
		/// </summary>
		private GuidanceManager()
		{
			string PathTail = @"TORRIVAN\Food Safety Plan Builder\";
			string AppDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			string documentsPath = System.IO.Path.Combine(AppDataPath, PathTail);

			if (!Directory.Exists(documentsPath))
				Directory.CreateDirectory(documentsPath);

			m_ConfigFileName = Path.Combine(documentsPath, "Config.xml");
			m_GuidanceFileName = Path.Combine(documentsPath, "Guidance.xml");
     		m_GuidanceCustomFileName = Path.Combine(documentsPath, "Guidance_Custom.xml");
			m_MasterSelfAssessmentFileName = Path.Combine(documentsPath, "FDPB.sqlite");

			// Setting the flag to false raises no event, so construction fires no ResponseChanged
			// notification.
			this.ResponseUpdated = false;
		}

		/// <summary>
		/// Needs m_Response to be loaded first: on the first read it replaces the response's
		/// company with a new one defaulted to country "USA" and version "1.0", and later reads
		/// return that cached object.
		/// </summary>
		public PlanBuilderDAL.CompanyXML Company
		{
			get
			{
				if (m_Company == null)
				{
					m_Response.company = new CompanyXML();
					m_Response.company.country = "USA";
					m_Response.company.version = "1.0";
					m_Company = m_Response.company;
				}
				return m_Company;
			}
		}

		/// <summary>
		/// Same pattern as Company: the first read puts a new empty signature on the loaded
		/// response and caches it.
		/// </summary>
		public PlanBuilderDAL.SignatureXML Signature
		{
			get
			{
				if (m_Signature == null)
				{
					m_Response.signature = new SignatureXML();
					m_Signature = m_Response.signature;
				}
				return m_Signature;
			}
		}

		public System.Collections.Generic.List<PlanBuilderDAL.PSProdSteps> ProStep
		{
			get
			{
				if (m_ProStep == null)
				{
					m_Response.productSteps = new System.Collections.Generic.List<PlanBuilderDAL.PSProdSteps>();
					m_ProStep = m_Response.productSteps;
				}
				return m_ProStep;
			}
		}
		/// <summary>
		/// Builds a new, empty data set on every read; nothing is cached or shared between reads.
		/// </summary>
		public HazardAnalysisDS HazardAnalysisPC
		{
			get
			{
				return new HazardAnalysisDS();
			}
		}

		/// <summary>
		/// The first read loads the file, or creates defaults and saves them if loading fails. Each
		/// later read validates the required items and rewrites the file. Any exception is
		/// swallowed, so the result may be null if loading and creation both fail.
		/// </summary>
		public PlanBuilderDAL.ConfigXML Config
		{
			get
			{
				try
				{
					if (m_Config == null)
					{
						// Try loading the file
						bool success = PlanBuilderDAL.ConfigXML.LoadFromFile(m_ConfigFileName, out m_Config);

						if (!success)
						{
							// Could not open file, initialize values
							m_Config = new PlanBuilderDAL.ConfigXML();
							m_Config.IntializeValues();
							m_Config.SaveToFile(m_ConfigFileName);
						}
					}
					else
					{
						// Fix any backward compatibility issues
						m_Config.ValidateRequiredItemsExist();
						m_Config.SaveToFile(m_ConfigFileName);
					}
				}
				catch
				{
				}
				return m_Config;
			}
		}


		/// <summary>
		/// True only when every response item has exportComment set. For example, 5 items with 5
		/// flagged gives true and 4 flagged gives false; an empty list gives 0 == 0, so true.
		/// </summary>
		public bool ExportAllComments
		{
			get
			{
				bool isAllSet = false;
				int totalCount = GetResponseItems().Count;
				int excludeCount = GetResponseItems().Count(i => i.exportComment == true);
				if (totalCount == excludeCount)
					isAllSet = true;
				return isAllSet;
			}
		}
		/// <summary>
		/// Rebuilt from the current response by ExtractGuidanceFromResponse on each read, not
		/// cached.
		/// </summary>
		public PlanBuilderDAL.GuidanceXML Guidance
		{
			get
			{
				return ExtractGuidanceFromResponse(m_Response);
			}
		}

		/// <summary>
		/// Creates the single instance on first read and returns the same object after that.
		/// </summary>
		public static GuidanceManager Instance
		{
			get
			{
				if (c_Instance == null)
					c_Instance = new GuidanceManager();
				return c_Instance;
			}
		}

		public string MasterSelfAssessmentFileName
		{
			get { return m_MasterSelfAssessmentFileName; }
		}

		/// <summary>
		/// Set by the constructor to the master database path in the per-user folder.
		/// </summary>
		private string m_MasterSelfAssessmentFileName = null;

		public PlanBuilderDAL.ResponseXML Response
		{
			get { return m_Response;  }
		}

		public string ResponseFileName
		{
			get { return m_ResponseFileName; }
		}

		/// <summary>
		/// Assigning true notifies listeners even if the flag was already true; assigning false
		/// only clears it. The numbered flags below follow the same rule.
		/// </summary>
		public bool ResponseUpdated
		{
			get
			{
				return m_ResponseUpdated;
			}
			set
			{
				m_ResponseUpdated = value;
				if (m_ResponseUpdated)
					OnResponseChanged();
			}
		}

		public bool Response1Updated
		{
			get
			{
				return m_Response1Updated;
			}
			set
			{
				m_Response1Updated = value;
				if (m_Response1Updated)
					OnResponse1Changed();
			}
		}

		public bool Response2Updated
		{
			get
			{
				return m_Response2Updated;
			}
			set
			{
				m_Response2Updated = value;
				if (m_Response2Updated)
					OnResponse2Changed();
			}
		}

		public bool Response3Updated
		{
			get
			{
				return m_Response3Updated;
			}
			set
			{
				m_Response3Updated = value;
				if (m_Response3Updated)
					OnResponse3Changed();
			}
		}

		public bool Response4Updated
		{
			get
			{
				return m_Response4Updated;
			}
			set
			{
				m_Response4Updated = value;
				if (m_Response4Updated)
					OnResponse4Changed();
			}
		}

		public bool Response5Updated
		{
			get
			{
				return m_Response5Updated;
			}
			set
			{
				m_Response5Updated = value;
				if (m_Response5Updated)
					OnResponse5Changed();
			}
		}

		public bool Response6Updated
		{
			get
			{
				return m_Response6Updated;
			}
			set
			{
				m_Response6Updated = value;
				if (m_Response6Updated)
					OnResponse6Changed();
			}
		}

		public bool Response9Updated
		{
			get
			{
				return m_Response9Updated;
			}
			set
			{
				m_Response9Updated = value;
				if (m_Response9Updated)
					OnResponse9Changed();
			}
		}
		public bool Response7Updated
		{
			get
			{
				return m_Response7Updated;
			}
			set
			{
				m_Response7Updated = value;
				if (m_Response7Updated)
					OnResponse7Changed();
			}
		}
		public bool Response8Updated
		{
			get
			{
				return m_Response8Updated;
			}
			set
			{
				m_Response8Updated = value;
				if (m_Response8Updated)
					OnResponse8Changed();
			}
		}
		public string SelfAssessmentFileName
		{
			get { return m_SelfAssessmentFileName;  }
		}
		/// <summary>
		/// Null until CopyMasterSelfAssessmentToPlanDirectory succeeds, which sets it to the
		/// database path beside the plan file.
		/// </summary>
		private string m_SelfAssessmentFileName = null;

		#region Change notifications

		/// <summary>
		/// Raised through the On...Changed calls in the matching Updated setters.
		/// </summary>
		public event CollectionChangeEventHandler ResponseChanged;

		public event CollectionChangeEventHandler Response1Changed;

		public event CollectionChangeEventHandler Response2Changed;

		public event CollectionChangeEventHandler Response3Changed;

		public event CollectionChangeEventHandler Response4Changed;

		public event CollectionChangeEventHandler Response5Changed;

		public event CollectionChangeEventHandler Response6Changed;

		public event CollectionChangeEventHandler Response7Changed;

		public event CollectionChangeEventHandler Response8Changed;

		public event CollectionChangeEventHandler Response9Changed;

		#endregion Change notifications

		#region Method to figure out if any Vulnerabilities have been imported from the FSPB toolkit
		/// <summary>
		/// Returns false for a missing response, a missing list or an empty list; otherwise it
		/// stops at the first vulnerability whose isImported is true.
		/// </summary>
		public bool AreAnyVulnerabilitiesImported()
		{
			bool vulnerabilitiesImported = false;
			if (m_Response == null || m_Response.vulnerabilities == null || m_Response.vulnerabilities.Count == 0)
				return vulnerabilitiesImported;
			foreach (var vuln in m_Response.vulnerabilities)
			{
				if (vuln.isImported == true)
				{
					vulnerabilitiesImported = true;
					break;
				}
			}
			return vulnerabilitiesImported;
		}
		#endregion Method to figure out if any Vulnerabilities have been imported from the FSPB toolkit

		/// <summary>
		/// Returns an empty string when no item has that name; if names repeat, the first match
		/// wins.
		/// </summary>
		public string ConfigItemValue(string itemName)
		{
			string itemValue = "";
			PlanBuilderDAL.ConfigItemXML configItem = Config.configItems.FirstOrDefault(i => i.itemName == itemName);
			if (configItem != null)
			{
				itemValue = configItem.itemValue;
			}
			return itemValue;
		}


		#region Allow the user to overwrite their assessment with the data from the coorisponding file in the Documents folder (if it exists)
		/// <summary>
		/// Restores Guidance.xml from the file of the same name in the current working directory.
		/// It copies only when the user copy is missing or overwrite is true, and returns false if
		/// the source is missing or any step throws.
		/// </summary>
		public bool CopyBackupGuidanceXmlToUserDirectory(bool overwrite = false)
		{
			bool success = false;
			if (String.IsNullOrEmpty(m_GuidanceFileName))
				return success;
			// Construct source name
			try
			{
				string sourceFileName = Path.GetFileName(m_GuidanceFileName);
				string masterGuidanceXmlFileName = Path.Combine(System.Environment.CurrentDirectory, sourceFileName);
				if (!File.Exists(masterGuidanceXmlFileName))
				{
					return success;
				}
				string destinationFileName = m_GuidanceFileName;
				// When overwrite is false this branch runs only if the destination is missing, so
				// File.Copy does not meet an existing file.
				if (!File.Exists(destinationFileName) || overwrite == true)
				{
					// Need to copy the file over
					try
					{
						File.Copy(masterGuidanceXmlFileName,
								  destinationFileName,
								  overwrite);  // will overwrite if exists and true, throws exception otherwise
						// The copy keeps the source's attributes, so the read-only flag is cleared
						// to let the user copy be rewritten later.
						FileAttributes attr = File.GetAttributes(destinationFileName);
						attr &= ~FileAttributes.ReadOnly;
						File.SetAttributes(destinationFileName, attr);
						success = true;
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
			return success;
		}

		/// <summary>
		/// Same steps as the guidance restore, applied to the master database file named in the
		/// constructor.
		/// </summary>
		public bool CopyBackupSelfAssessmentDbFileToUserDirectory(bool overwrite = false)
		{
			bool success = false;
			if (String.IsNullOrEmpty(MasterSelfAssessmentFileName))
				return success;
			// Construct source name
			try
			{
				string sourceFileName = Path.GetFileName(MasterSelfAssessmentFileName);
				string masterSelfAssessmentDbFileName = Path.Combine(System.Environment.CurrentDirectory, sourceFileName);
				if (!File.Exists(masterSelfAssessmentDbFileName))
				{
					return success;
				}
				string destinationFileName = MasterSelfAssessmentFileName;
				if (!File.Exists(destinationFileName) || overwrite == true)
				{
					// Need to copy the file over
					try
					{
						File.Copy(masterSelfAssessmentDbFileName,
								  destinationFileName,
								  overwrite);  // will overwrite if exists and true, throws exception otherwise
						FileAttributes attr = File.GetAttributes(destinationFileName);
						attr &= ~FileAttributes.ReadOnly;
						File.SetAttributes(destinationFileName, attr);
						success = true;
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
			return success;
		}
		#endregion Allow the user to overwrite their assessment with the data from the coorisponding file in the Documents folder (if it exists)

		#region Method to copy FSMA directory structure (and content) from a parent plan to a newly created sub-plan
		/// <summary>
		/// Works on the folder named after each plan file without its extension and copies the
		/// whole tree, subfolders included, from the current plan to the new one.
		/// </summary>
		public bool CopyDirectories(string curPlanFilename, string newPlanFilename)
		{
			bool success = false;
			if (curPlanFilename == null || curPlanFilename.Length == 0 || newPlanFilename == null || newPlanFilename.Length == 0)
				return success;

			// Get the directory without an exter
			string curPlanDirectory = System.IO.Path.GetDirectoryName(curPlanFilename);
			// For example, "dir\Plan1.xml" gives the folder "dir\Plan1".
			string curPath = System.IO.Path.Combine(curPlanDirectory, System.IO.Path.GetFileNameWithoutExtension(curPlanFilename));

			// Create new plan paths
			string newPlanDirectory = System.IO.Path.GetDirectoryName(newPlanFilename);
			string newPath = System.IO.Path.Combine(newPlanDirectory, System.IO.Path.GetFileNameWithoutExtension(newPlanFilename));
			try
			{
				// Copy all subdirectories and their contents keeping the same directory structure
				DirectoryCopy(curPath, newPath, true);
				// Set success as true
				success = true;
			}
			catch (System.Exception)
			{
			}
			// Runs whether or not the copy succeeded, so the listing is refreshed even after a
			// failed copy.
			UpdateDirectoryListing(newPlanFilename);
			return success;
		}

		#endregion Method to copy FSMA directory structure (and content) from a parent plan to a newly created sub-plan
		#region Method to copy the General Assessment master database to each plan's directory
		/// <summary>
		/// Puts a copy of the master database beside the loaded response file, named after it. Any
		/// exception, such as from a missing source file, is swallowed and gives false.
		/// </summary>
		public bool CopyMasterSelfAssessmentToPlanDirectory(bool overwrite = false)
		{
			bool success = false;
			try
			{
				// Construct source name
				string sourceFileName = MasterSelfAssessmentFileName;
				// For example, a response file "dir\Plan1.xml" gives the destination
				// "dir\Plan1.sqlite".
				string destinationFileName = Path.GetFileNameWithoutExtension(m_ResponseFileName) + ".sqlite";
				string destinationPath = Path.Combine(Path.GetDirectoryName(m_ResponseFileName), destinationFileName);
				if (!File.Exists(destinationPath) || overwrite == true)
				{
					File.Copy(sourceFileName, destinationPath, overwrite);  // will overwrite if exists and true, throws exception otherwise
				}
				m_SelfAssessmentFileName = destinationPath; // ...even if we do not copy the source file over to the destination directory (i.e. file already exists)
				success = true;
			}
			catch
			{
			}
			return success;
		}

		#endregion Method to copy the General Assessment master database to each plan's directory
		#region Create Guidance By IDs dictionary
		/// <summary>
		/// Flattens the guidance tree, from headings through subheadings and questions to content
		/// items, into one map keyed by id. All levels share one key space, so an id repeated
		/// anywhere makes Add throw.
		/// </summary>
		private System.Collections.Generic.SortedDictionary<string, object> CreateGuidanceByIDs(PlanBuilderDAL.GuidanceXML guidance)
		{
			System.Collections.Generic.SortedDictionary<string, object> tempGuidanceById = new System.Collections.Generic.SortedDictionary<string, object>();
			foreach (PlanBuilderDAL.GuidanceHeadingXML guidanceHeading in guidance.items)
			{
				tempGuidanceById.Add(guidanceHeading.id, guidanceHeading);
				foreach (PlanBuilderDAL.GuidanceSubHeadingXML guidanceSubHeading in guidanceHeading.subHeadings)
				{
					tempGuidanceById.Add(guidanceSubHeading.id, guidanceSubHeading);
					foreach (PlanBuilderDAL.GuidanceQuestionXML guidanceQuestion in guidanceSubHeading.items)
					{
						tempGuidanceById.Add(guidanceQuestion.id, guidanceQuestion);
						foreach (PlanBuilderDAL.GuidanceItemContentXML guidanceContent in guidanceQuestion.items)
						{
							tempGuidanceById.Add(guidanceContent.id, guidanceContent);
						}
					}
				}
			}
			return tempGuidanceById;
		}
		#endregion Create Guidance By IDs dictionary



	}

}
