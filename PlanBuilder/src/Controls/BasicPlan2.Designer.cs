namespace PlanBuilder.Controls
{
    partial class BasicPlan2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.treeViewMain = new System.Windows.Forms.TreeView();
            this.imageListTree = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanelSectionDescription = new System.Windows.Forms.TableLayoutPanel();
            this.labelNote = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.labelHeading = new System.Windows.Forms.Label();
            this.labelQuest = new System.Windows.Forms.Label();
            this.labelExplanation = new System.Windows.Forms.Label();
            this.labelMeasureStatement = new System.Windows.Forms.Label();
            this.labelWhyStatement = new System.Windows.Forms.Label();
            this.labelSampleContent = new System.Windows.Forms.Label();
            this.flowLayoutPanelSample = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonApplySampleContent = new System.Windows.Forms.Button();
            this.buttonplus = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxIgnore = new System.Windows.Forms.CheckBox();
            this.checkBoxCurrentlyDoing = new System.Windows.Forms.CheckBox();
            this.checkBoxGap = new System.Windows.Forms.CheckBox();
            this.groupBox3a = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelCheckBoxes = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanelSupplier = new System.Windows.Forms.FlowLayoutPanel();
            this.labelSupplierName = new System.Windows.Forms.Label();
            this.textBoxSupplierName = new System.Windows.Forms.TextBox();
            this.buttonAddSupplier = new System.Windows.Forms.Button();
            this.flowLayoutPanelIngredient = new System.Windows.Forms.FlowLayoutPanel();
            this.textBoxIngredientName = new System.Windows.Forms.TextBox();
            this.buttonAddIngredient = new System.Windows.Forms.Button();
            this.labelComments = new System.Windows.Forms.Label();
            this.textBoxComments = new System.Windows.Forms.TextBox();
            this.dataGridViewSupplier = new System.Windows.Forms.DataGridView();
            this.cb1DataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cb2DataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.contentDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBoxExportComments = new System.Windows.Forms.CheckBox();
            this.contentItemRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.checkListXMLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.supplierContactsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuStripHeading = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addSubHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripSubHeading = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addQuestionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSubHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSubHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripContent = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editQuestionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateQuestionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteQuestionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripCopy = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSupplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentItemRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkListXMLBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.supplierContactsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.treeViewMain);
            this.splitContainerMain.Panel2.Controls.Add(this.tableLayoutPanelSectionDescription);
            this.splitContainerMain.Size = new System.Drawing.Size(1000, 640);
            this.splitContainerMain.SplitterDistance = 380;
            // 
            // treeViewMain
            // 
            this.treeViewMain.AllowDrop = true;
            this.treeViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewMain.HideSelection = false;
            this.treeViewMain.ImageKey = "Folder";
            this.treeViewMain.SelectedImageKey = "Right";
            this.treeViewMain.ImageList = this.imageListTree;
            this.treeViewMain.Name = "treeViewMain";
            this.treeViewMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMain_AfterSelect);
            this.treeViewMain.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewMain_ItemDrag);
            this.treeViewMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewMain_DragDrop);
            this.treeViewMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewMain_DragEnter);
            this.treeViewMain.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewMain_DragOver);
            // 
            // imageListTree
            // 
            this.imageListTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListTree.Images.Add("All", PlanBuilder.Properties.Resources.all);
            this.imageListTree.Images.Add("Folder", PlanBuilder.Properties.Resources.Folder);
            this.imageListTree.Images.Add("Check", PlanBuilder.Properties.Resources.Check);
            this.imageListTree.Images.Add("Empty", PlanBuilder.Properties.Resources.Spacer);
            this.imageListTree.Images.Add("Right", PlanBuilder.Properties.Resources.Right);
            // 
            // tableLayoutPanelSectionDescription
            // 
            this.tableLayoutPanelSectionDescription.AutoScroll = true;
            this.tableLayoutPanelSectionDescription.ColumnCount = 1;
            this.tableLayoutPanelSectionDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSectionDescription.Controls.Add(this.labelNote, 0, 0);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.label5, 0, 1);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.richTextBox1, 0, 2);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.labelHeading, 0, 3);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.labelQuest, 0, 4);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.labelExplanation, 0, 5);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.labelMeasureStatement, 0, 6);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.labelWhyStatement, 0, 7);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.labelSampleContent, 0, 8);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.flowLayoutPanelSample, 0, 9);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.tableLayoutPanel1, 0, 10);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.groupBox3a, 0, 11);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.flowLayoutPanelSupplier, 0, 12);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.flowLayoutPanelIngredient, 0, 13);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.labelComments, 0, 14);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.textBoxComments, 0, 15);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.dataGridViewSupplier, 0, 16);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.checkBoxExportComments, 0, 17);
            this.tableLayoutPanelSectionDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSectionDescription.Name = "tableLayoutPanelSectionDescription";
            this.tableLayoutPanelSectionDescription.RowCount = 19;
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSectionDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // 
            // labelNote
            // 
            this.labelNote.AutoSize = true;
            this.labelNote.MaximumSize = new System.Drawing.Size(580, 0);
            this.labelNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.labelNote.Name = "labelNote";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.MaximumSize = new System.Drawing.Size(580, 0);
            this.label5.Name = "label5";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(580, 160);
            this.richTextBox1.Visible = false;
            // 
            // labelHeading
            // 
            this.labelHeading.AutoSize = true;
            this.labelHeading.MaximumSize = new System.Drawing.Size(580, 0);
            this.labelHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.labelHeading.Name = "labelHeading";
            this.labelHeading.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contentItemRecordBindingSource, "headingFormattedLabel", true));
            // 
            // labelQuest
            // 
            this.labelQuest.AutoSize = true;
            this.labelQuest.MaximumSize = new System.Drawing.Size(580, 0);
            this.labelQuest.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.labelQuest.Name = "labelQuest";
            this.labelQuest.ContextMenuStrip = this.contextMenuStripCopy;
            this.labelQuest.Click += new System.EventHandler(this.labelQuest_Click);
            this.labelQuest.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.labelQuest_PreviewKeyDown);
            this.labelQuest.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contentItemRecordBindingSource, "questionLabel", true));
            // 
            // labelExplanation
            // 
            this.labelExplanation.AutoSize = true;
            this.labelExplanation.MaximumSize = new System.Drawing.Size(580, 0);
            this.labelExplanation.Name = "labelExplanation";
            this.labelExplanation.ContextMenuStrip = this.contextMenuStripCopy;
            this.labelExplanation.Click += new System.EventHandler(this.labelExplanation_Click);
            this.labelExplanation.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.labelExplanation_PreviewKeyDown);
            this.labelExplanation.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contentItemRecordBindingSource, "questionExplanation", true));
            // 
            // labelMeasureStatement
            // 
            this.labelMeasureStatement.AutoSize = true;
            this.labelMeasureStatement.MaximumSize = new System.Drawing.Size(580, 0);
            this.labelMeasureStatement.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.labelMeasureStatement.Name = "labelMeasureStatement";
            this.labelMeasureStatement.ContextMenuStrip = this.contextMenuStripCopy;
            this.labelMeasureStatement.Click += new System.EventHandler(this.labelMeasureStatement_Click);
            this.labelMeasureStatement.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.labelMeasureStatement_PreviewKeyDown);
            this.labelMeasureStatement.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contentItemRecordBindingSource, "measureFormattedStatement", true));
            // 
            // labelWhyStatement
            // 
            this.labelWhyStatement.AutoSize = true;
            this.labelWhyStatement.MaximumSize = new System.Drawing.Size(580, 0);
            this.labelWhyStatement.Name = "labelWhyStatement";
            this.labelWhyStatement.ContextMenuStrip = this.contextMenuStripCopy;
            this.labelWhyStatement.Click += new System.EventHandler(this.labelWhyStatement_Click);
            this.labelWhyStatement.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.labelWhyStatement_PreviewKeyDown);
            this.labelWhyStatement.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contentItemRecordBindingSource, "whyStatement", true));
            // 
            // labelSampleContent
            // 
            this.labelSampleContent.AutoSize = true;
            this.labelSampleContent.MaximumSize = new System.Drawing.Size(580, 0);
            this.labelSampleContent.Name = "labelSampleContent";
            this.labelSampleContent.ContextMenuStrip = this.contextMenuStripCopy;
            this.labelSampleContent.Click += new System.EventHandler(this.labelSampleContent_Click);
            this.labelSampleContent.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.labelSampleContent_PreviewKeyDown);
            this.labelSampleContent.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contentItemRecordBindingSource, "sampleContent", true));
            // 
            // flowLayoutPanelSample
            // 
            this.flowLayoutPanelSample.AutoSize = true;
            this.flowLayoutPanelSample.Controls.Add(this.buttonApplySampleContent);
            this.flowLayoutPanelSample.Controls.Add(this.buttonplus);
            this.flowLayoutPanelSample.Name = "flowLayoutPanelSample";
            // 
            // buttonApplySampleContent
            // 
            this.buttonApplySampleContent.Name = "buttonApplySampleContent";
            this.buttonApplySampleContent.Size = new System.Drawing.Size(160, 28);
            this.buttonApplySampleContent.Text = "Apply Sample Content";
            this.buttonApplySampleContent.UseVisualStyleBackColor = true;
            this.buttonApplySampleContent.Click += new System.EventHandler(this.buttonApplySampleContent_Click);
            // 
            // buttonplus
            // 
            this.buttonplus.Name = "buttonplus";
            this.buttonplus.Size = new System.Drawing.Size(32, 28);
            this.buttonplus.Text = "+";
            this.buttonplus.UseVisualStyleBackColor = true;
            this.buttonplus.Click += new System.EventHandler(this.buttonplus_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.Controls.Add(this.checkBoxIgnore, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxCurrentlyDoing, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxGap, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            // 
            // checkBoxIgnore
            // 
            this.checkBoxIgnore.AutoSize = true;
            this.checkBoxIgnore.Name = "checkBoxIgnore";
            this.checkBoxIgnore.Text = "Yes";
            this.checkBoxIgnore.UseVisualStyleBackColor = true;
            this.checkBoxIgnore.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "ignore", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxIgnore.Click += new System.EventHandler(this.checkBoxIgnore_Click);
            // 
            // checkBoxCurrentlyDoing
            // 
            this.checkBoxCurrentlyDoing.AutoSize = true;
            this.checkBoxCurrentlyDoing.Name = "checkBoxCurrentlyDoing";
            this.checkBoxCurrentlyDoing.Text = "No";
            this.checkBoxCurrentlyDoing.UseVisualStyleBackColor = true;
            this.checkBoxCurrentlyDoing.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "doingNow", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxCurrentlyDoing.Click += new System.EventHandler(this.checkBoxCurrentlyDoing_Click);
            // 
            // checkBoxGap
            // 
            this.checkBoxGap.AutoSize = true;
            this.checkBoxGap.Name = "checkBoxGap";
            this.checkBoxGap.Text = "Gap";
            this.checkBoxGap.UseVisualStyleBackColor = true;
            this.checkBoxGap.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "gap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxGap.Click += new System.EventHandler(this.checkBoxGap_Click);
            this.checkBoxGap.Visible = false;
            // 
            // groupBox3a
            // 
            this.groupBox3a.AutoSize = true;
            this.groupBox3a.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox3a.Controls.Add(this.flowLayoutPanelCheckBoxes);
            this.groupBox3a.Name = "groupBox3a";
            this.groupBox3a.Visible = false;
            // 
            // flowLayoutPanelCheckBoxes
            // 
            this.flowLayoutPanelCheckBoxes.AutoSize = true;
            this.flowLayoutPanelCheckBoxes.Controls.Add(this.checkBox1);
            this.flowLayoutPanelCheckBoxes.Controls.Add(this.checkBox2);
            this.flowLayoutPanelCheckBoxes.Controls.Add(this.checkBox3);
            this.flowLayoutPanelCheckBoxes.Controls.Add(this.checkBox4);
            this.flowLayoutPanelCheckBoxes.Controls.Add(this.checkBox5);
            this.flowLayoutPanelCheckBoxes.Controls.Add(this.checkBox6);
            this.flowLayoutPanelCheckBoxes.Name = "flowLayoutPanelCheckBoxes";
            this.flowLayoutPanelCheckBoxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelCheckBoxes.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "checkBox1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox1.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Text = "";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "checkBox2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox2.Click += new System.EventHandler(this.checkBox2_Click);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Text = "";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "checkBox3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Text = "";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "checkBox4", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Text = "";
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "checkBox5", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Text = "";
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "checkBox6", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // flowLayoutPanelSupplier
            // 
            this.flowLayoutPanelSupplier.AutoSize = true;
            this.flowLayoutPanelSupplier.Controls.Add(this.labelSupplierName);
            this.flowLayoutPanelSupplier.Controls.Add(this.textBoxSupplierName);
            this.flowLayoutPanelSupplier.Controls.Add(this.buttonAddSupplier);
            this.flowLayoutPanelSupplier.Name = "flowLayoutPanelSupplier";
            // 
            // labelSupplierName
            // 
            this.labelSupplierName.AutoSize = true;
            this.labelSupplierName.Name = "labelSupplierName";
            this.labelSupplierName.Text = "Supplier Name:";
            this.labelSupplierName.Visible = false;
            // 
            // textBoxSupplierName
            // 
            this.textBoxSupplierName.Name = "textBoxSupplierName";
            this.textBoxSupplierName.Size = new System.Drawing.Size(260, 22);
            this.textBoxSupplierName.Visible = false;
            // 
            // buttonAddSupplier
            // 
            this.buttonAddSupplier.Name = "buttonAddSupplier";
            this.buttonAddSupplier.Size = new System.Drawing.Size(160, 28);
            this.buttonAddSupplier.Text = "Add Supplier";
            this.buttonAddSupplier.UseVisualStyleBackColor = true;
            this.buttonAddSupplier.Click += new System.EventHandler(this.buttonAddSupplier1_Click);
            this.buttonAddSupplier.Visible = false;
            // 
            // flowLayoutPanelIngredient
            // 
            this.flowLayoutPanelIngredient.AutoSize = true;
            this.flowLayoutPanelIngredient.Controls.Add(this.textBoxIngredientName);
            this.flowLayoutPanelIngredient.Controls.Add(this.buttonAddIngredient);
            this.flowLayoutPanelIngredient.Name = "flowLayoutPanelIngredient";
            // 
            // textBoxIngredientName
            // 
            this.textBoxIngredientName.Name = "textBoxIngredientName";
            this.textBoxIngredientName.Size = new System.Drawing.Size(260, 22);
            this.textBoxIngredientName.Visible = false;
            // 
            // buttonAddIngredient
            // 
            this.buttonAddIngredient.Name = "buttonAddIngredient";
            this.buttonAddIngredient.Size = new System.Drawing.Size(160, 28);
            this.buttonAddIngredient.Text = "Add Ingredient";
            this.buttonAddIngredient.UseVisualStyleBackColor = true;
            this.buttonAddIngredient.Click += new System.EventHandler(this.buttonAddIngredient_Click);
            this.buttonAddIngredient.Visible = false;
            // 
            // labelComments
            // 
            this.labelComments.AutoSize = true;
            this.labelComments.MaximumSize = new System.Drawing.Size(580, 0);
            this.labelComments.Name = "labelComments";
            this.labelComments.Text = "Comments:";
            // 
            // textBoxComments
            // 
            this.textBoxComments.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contentItemRecordBindingSource, "comment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxComments.Multiline = true;
            this.textBoxComments.Name = "textBoxComments";
            this.textBoxComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxComments.Size = new System.Drawing.Size(580, 100);
            // 
            // dataGridViewSupplier
            // 
            this.dataGridViewSupplier.AllowUserToAddRows = false;
            this.dataGridViewSupplier.AllowUserToDeleteRows = false;
            this.dataGridViewSupplier.AutoGenerateColumns = false;
            this.dataGridViewSupplier.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cb1DataGridViewCheckBoxColumn,
            this.cb2DataGridViewCheckBoxColumn,
            this.contentDataGridViewTextBoxColumn});
            this.dataGridViewSupplier.DataSource = this.checkListXMLBindingSource;
            this.dataGridViewSupplier.Name = "dataGridViewSupplier";
            this.dataGridViewSupplier.RowHeadersVisible = false;
            this.dataGridViewSupplier.Size = new System.Drawing.Size(580, 300);
            this.dataGridViewSupplier.Visible = false;
            this.dataGridViewSupplier.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSupplier_CellClick);
            this.dataGridViewSupplier.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSupplier_CellDoubleClick);
            this.dataGridViewSupplier.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSupplier_RowEnter);
            this.dataGridViewSupplier.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewSupplier_DataError);
            this.dataGridViewSupplier.MouseLeave += new System.EventHandler(this.dataGridViewSupplier_MouseLeave);
            // 
            // cb1DataGridViewCheckBoxColumn
            // 
            this.cb1DataGridViewCheckBoxColumn.DataPropertyName = "cb1";
            this.cb1DataGridViewCheckBoxColumn.HeaderText = "Yes";
            this.cb1DataGridViewCheckBoxColumn.Name = "cb1DataGridViewCheckBoxColumn";
            this.cb1DataGridViewCheckBoxColumn.Width = 50;
            this.cb1DataGridViewCheckBoxColumn.ReadOnly = true;
            // 
            // cb2DataGridViewCheckBoxColumn
            // 
            this.cb2DataGridViewCheckBoxColumn.DataPropertyName = "cb2";
            this.cb2DataGridViewCheckBoxColumn.HeaderText = "No";
            this.cb2DataGridViewCheckBoxColumn.Name = "cb2DataGridViewCheckBoxColumn";
            this.cb2DataGridViewCheckBoxColumn.Width = 50;
            this.cb2DataGridViewCheckBoxColumn.ReadOnly = true;
            // 
            // contentDataGridViewTextBoxColumn
            // 
            this.contentDataGridViewTextBoxColumn.DataPropertyName = "content";
            this.contentDataGridViewTextBoxColumn.HeaderText = "Record";
            this.contentDataGridViewTextBoxColumn.Name = "contentDataGridViewTextBoxColumn";
            this.contentDataGridViewTextBoxColumn.Width = 460;
            this.contentDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // checkBoxExportComments
            // 
            this.checkBoxExportComments.AutoSize = true;
            this.checkBoxExportComments.Name = "checkBoxExportComments";
            this.checkBoxExportComments.Text = "Print the checklists in the plan";
            this.checkBoxExportComments.UseVisualStyleBackColor = true;
            this.checkBoxExportComments.Visible = false;
            this.checkBoxExportComments.CheckedChanged += new System.EventHandler(this.checkBoxExportComments_CheckedChanged);
            // 
            // contentItemRecordBindingSource
            // 
            this.contentItemRecordBindingSource.DataSource = typeof(PlanBuilderBRL.ContentItemRecord);
            this.contentItemRecordBindingSource.CurrentItemChanged += new System.EventHandler(this.contentItemRecordBindingSource_CurrentItemChanged);
            this.contentItemRecordBindingSource.PositionChanged += new System.EventHandler(this.contentItemRecordBindingSource_PositionChanged);
            // 
            // checkListXMLBindingSource
            // 
            this.checkListXMLBindingSource.DataSource = typeof(PlanBuilderDAL.CheckListXML);
            // 
            // supplierContactsBindingSource
            // 
            this.supplierContactsBindingSource.DataSource = typeof(PlanBuilderDAL.ContactXML);
            // 
            // contextMenuStripHeading
            // 
            this.contextMenuStripHeading.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addSubHeaderToolStripMenuItem,
            this.editHeaderToolStripMenuItem,
            this.deleteHeaderToolStripMenuItem});
            this.contextMenuStripHeading.Name = "contextMenuStripHeading";
            // 
            // addSubHeaderToolStripMenuItem
            // 
            this.addSubHeaderToolStripMenuItem.Name = "addSubHeaderToolStripMenuItem";
            this.addSubHeaderToolStripMenuItem.Text = "Add Ingredient...";
            this.addSubHeaderToolStripMenuItem.Click += new System.EventHandler(this.addSubHeaderToolStripMenuItem_Click);
            // 
            // editHeaderToolStripMenuItem
            // 
            this.editHeaderToolStripMenuItem.Name = "editHeaderToolStripMenuItem";
            this.editHeaderToolStripMenuItem.Text = "Edit Supplier...";
            this.editHeaderToolStripMenuItem.Click += new System.EventHandler(this.editHeaderToolStripMenuItem_Click);
            // 
            // deleteHeaderToolStripMenuItem
            // 
            this.deleteHeaderToolStripMenuItem.Name = "deleteHeaderToolStripMenuItem";
            this.deleteHeaderToolStripMenuItem.Text = "Delete Supplier...";
            this.deleteHeaderToolStripMenuItem.Click += new System.EventHandler(this.deleteHeaderToolStripMenuItem_Click);
            // 
            // contextMenuStripSubHeading
            // 
            this.contextMenuStripSubHeading.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addQuestionToolStripMenuItem,
            this.editSubHeaderToolStripMenuItem,
            this.deleteSubHeaderToolStripMenuItem});
            this.contextMenuStripSubHeading.Name = "contextMenuStripSubHeading";
            // 
            // addQuestionToolStripMenuItem
            // 
            this.addQuestionToolStripMenuItem.Name = "addQuestionToolStripMenuItem";
            this.addQuestionToolStripMenuItem.Text = "Add Question...";
            this.addQuestionToolStripMenuItem.Click += new System.EventHandler(this.addQuestionToolStripMenuItem_Click);
            // 
            // editSubHeaderToolStripMenuItem
            // 
            this.editSubHeaderToolStripMenuItem.Name = "editSubHeaderToolStripMenuItem";
            this.editSubHeaderToolStripMenuItem.Text = "Edit Ingredient...";
            this.editSubHeaderToolStripMenuItem.Click += new System.EventHandler(this.editSubHeaderToolStripMenuItem_Click);
            // 
            // deleteSubHeaderToolStripMenuItem
            // 
            this.deleteSubHeaderToolStripMenuItem.Name = "deleteSubHeaderToolStripMenuItem";
            this.deleteSubHeaderToolStripMenuItem.Text = "Delete Ingredient...";
            this.deleteSubHeaderToolStripMenuItem.Click += new System.EventHandler(this.deleteSubHeaderToolStripMenuItem_Click);
            // 
            // contextMenuStripContent
            // 
            this.contextMenuStripContent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editQuestionToolStripMenuItem,
            this.duplicateQuestionToolStripMenuItem,
            this.deleteQuestionToolStripMenuItem});
            this.contextMenuStripContent.Name = "contextMenuStripContent";
            // 
            // editQuestionToolStripMenuItem
            // 
            this.editQuestionToolStripMenuItem.Name = "editQuestionToolStripMenuItem";
            this.editQuestionToolStripMenuItem.Text = "Edit Question...";
            this.editQuestionToolStripMenuItem.Click += new System.EventHandler(this.editQuestionToolStripMenuItem_Click);
            // 
            // duplicateQuestionToolStripMenuItem
            // 
            this.duplicateQuestionToolStripMenuItem.Name = "duplicateQuestionToolStripMenuItem";
            this.duplicateQuestionToolStripMenuItem.Text = "Duplicate Question...";
            this.duplicateQuestionToolStripMenuItem.Click += new System.EventHandler(this.duplicateQuestionToolStripMenuItem_Click);
            // 
            // deleteQuestionToolStripMenuItem
            // 
            this.deleteQuestionToolStripMenuItem.Name = "deleteQuestionToolStripMenuItem";
            this.deleteQuestionToolStripMenuItem.Text = "Delete Question...";
            this.deleteQuestionToolStripMenuItem.Click += new System.EventHandler(this.deleteQuestionToolStripMenuItem_Click);
            // 
            // contextMenuStripCopy
            // 
            this.contextMenuStripCopy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenuStripCopy.Name = "contextMenuStripCopy";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Text = "Copy";
            this.contextMenuStripCopy.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripCopy_ItemClicked);
            // 
            // BasicPlan2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMain);
            this.Name = "BasicPlan2";
            this.Size = new System.Drawing.Size(1000, 640);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSupplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentItemRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkListXMLBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.supplierContactsBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.TreeView treeViewMain;
        private System.Windows.Forms.ImageList imageListTree;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSectionDescription;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label labelHeading;
        private System.Windows.Forms.Label labelQuest;
        private System.Windows.Forms.Label labelExplanation;
        private System.Windows.Forms.Label labelMeasureStatement;
        private System.Windows.Forms.Label labelWhyStatement;
        private System.Windows.Forms.Label labelSampleContent;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSample;
        private System.Windows.Forms.Button buttonApplySampleContent;
        private System.Windows.Forms.Button buttonplus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox checkBoxIgnore;
        private System.Windows.Forms.CheckBox checkBoxCurrentlyDoing;
        private System.Windows.Forms.CheckBox checkBoxGap;
        private System.Windows.Forms.GroupBox groupBox3a;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCheckBoxes;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSupplier;
        private System.Windows.Forms.Label labelSupplierName;
        private System.Windows.Forms.TextBox textBoxSupplierName;
        private System.Windows.Forms.Button buttonAddSupplier;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelIngredient;
        private System.Windows.Forms.TextBox textBoxIngredientName;
        private System.Windows.Forms.Button buttonAddIngredient;
        private System.Windows.Forms.Label labelComments;
        private System.Windows.Forms.TextBox textBoxComments;
        private System.Windows.Forms.DataGridView dataGridViewSupplier;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cb1DataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cb2DataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contentDataGridViewTextBoxColumn;
        private System.Windows.Forms.CheckBox checkBoxExportComments;
        private System.Windows.Forms.BindingSource contentItemRecordBindingSource;
        private System.Windows.Forms.BindingSource checkListXMLBindingSource;
        private System.Windows.Forms.BindingSource supplierContactsBindingSource;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripHeading;
        private System.Windows.Forms.ToolStripMenuItem addSubHeaderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editHeaderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteHeaderToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSubHeading;
        private System.Windows.Forms.ToolStripMenuItem addQuestionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editSubHeaderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSubHeaderToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripContent;
        private System.Windows.Forms.ToolStripMenuItem editQuestionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem duplicateQuestionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteQuestionToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCopy;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
    }
}
