namespace PlanBuilder.Controls
{
    partial class HazardAnalysis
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
            this.splitContainerRight = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanelSectionDescription = new System.Windows.Forms.TableLayoutPanel();
            this.labelHeading = new System.Windows.Forms.Label();
            this.labelheading1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelExplanation = new System.Windows.Forms.Label();
            this.labelWhyStatement = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxProductName = new System.Windows.Forms.TextBox();
            this.buttonAddProduct = new System.Windows.Forms.Button();
            this.buttonImportStep = new System.Windows.Forms.Button();
            this.buttonApplySampleContent = new System.Windows.Forms.Button();
            this.buttonplus = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.tableLayoutPanelCheckBoxes = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelBH = new System.Windows.Forms.TableLayoutPanel();
            this.labelBiological = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.textBoxCommentsBH = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelCH = new System.Windows.Forms.TableLayoutPanel();
            this.labelChemical = new System.Windows.Forms.Label();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.textBoxCommentsCH = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelPH = new System.Windows.Forms.TableLayoutPanel();
            this.labelPhysical = new System.Windows.Forms.Label();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.textBoxCommentsPH = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelRightSide = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelHazard = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonAddNumber = new System.Windows.Forms.Button();
            this.buttonDeleteNumber = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.HazardType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HazardName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cb2aY = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cb2aN = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.HazardComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PreventiveControlName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PreventiveControlComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cb2dY = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cb2dN = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.contentItemRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.HACheckListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuStripHeading = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteStepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).BeginInit();
            this.splitContainerRight.Panel1.SuspendLayout();
            this.splitContainerRight.Panel2.SuspendLayout();
            this.splitContainerRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentItemRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HACheckListBindingSource)).BeginInit();
            this.SuspendLayout();
            this.splitContainerMain.Size = new System.Drawing.Size(1000, 640);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.treeViewMain);
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerRight);
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain.SplitterDistance = 320;
            // 
            // splitContainerRight
            // 
            this.splitContainerRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRight.Name = "splitContainerRight";
            this.splitContainerRight.Panel1.Controls.Add(this.tableLayoutPanelSectionDescription);
            this.splitContainerRight.Panel2.Controls.Add(this.tableLayoutPanelRightSide);
            this.splitContainerRight.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerRight.SplitterDistance = 340;
            // 
            // treeViewMain
            // 
            this.treeViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewMain.HideSelection = false;
            this.treeViewMain.ImageKey = "Folder";
            this.treeViewMain.SelectedImageKey = "Right";
            this.treeViewMain.ImageList = this.imageListTree;
            this.treeViewMain.Name = "treeViewMain";
            // 
            // imageListTree
            // 
            this.imageListTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListTree.Images.Add("Folder", PlanBuilder.Properties.Resources.Folder);
            this.imageListTree.Images.Add("Check", PlanBuilder.Properties.Resources.Check);
            this.imageListTree.Images.Add("Empty", PlanBuilder.Properties.Resources.Spacer);
            this.imageListTree.Images.Add("Right", PlanBuilder.Properties.Resources.Right);
            // 
            // tableLayoutPanelSectionDescription
            // 
            this.tableLayoutPanelSectionDescription.AutoSize = true;
            this.tableLayoutPanelSectionDescription.ColumnCount = 1;
            this.tableLayoutPanelSectionDescription.Controls.Add(this.labelHeading, 0, 0);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.labelheading1, 0, 1);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.label10, 0, 2);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.labelExplanation, 0, 3);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.labelWhyStatement, 0, 4);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.tableLayoutPanel1, 0, 5);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.label8, 0, 6);
            this.groupBox1.Controls.Add(this.tableLayoutPanelCheckBoxes);
            this.tableLayoutPanelSectionDescription.Controls.Add(this.groupBox1, 0, 7);
            this.tableLayoutPanelSectionDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSectionDescription.Name = "tableLayoutPanelSectionDescription";
            this.tableLayoutPanelSectionDescription.RowCount = 8;
            this.tableLayoutPanelSectionDescription.AutoScroll = true;
            // 
            // labelHeading
            // 
            this.labelHeading.AutoSize = true;
            this.labelHeading.MaximumSize = new System.Drawing.Size(320, 0);
            this.labelHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.labelHeading.Name = "labelHeading";
            this.labelHeading.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contentItemRecordBindingSource, "headingLabel", true));
            // 
            // labelheading1
            // 
            this.labelheading1.AutoSize = true;
            this.labelheading1.MaximumSize = new System.Drawing.Size(320, 0);
            this.labelheading1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.labelheading1.Name = "labelheading1";
            this.labelheading1.Click += new System.EventHandler(this.labelheading1_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.MaximumSize = new System.Drawing.Size(320, 0);
            this.label10.Name = "label10";
            // 
            // labelExplanation
            // 
            this.labelExplanation.AutoSize = true;
            this.labelExplanation.MaximumSize = new System.Drawing.Size(320, 0);
            this.labelExplanation.Name = "labelExplanation";
            this.labelExplanation.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contentItemRecordBindingSource, "questionExplanation", true));
            // 
            // labelWhyStatement
            // 
            this.labelWhyStatement.AutoSize = true;
            this.labelWhyStatement.MaximumSize = new System.Drawing.Size(320, 0);
            this.labelWhyStatement.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.labelWhyStatement.Name = "labelWhyStatement";
            this.labelWhyStatement.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contentItemRecordBindingSource, "measureFormattedStatement", true));
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.Controls.Add(this.textBoxProductName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonAddProduct, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonImportStep, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonApplySampleContent, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.buttonplus, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            // 
            // textBoxProductName
            // 
            this.textBoxProductName.Name = "textBoxProductName";
            this.textBoxProductName.Size = new System.Drawing.Size(300, 22);
            this.textBoxProductName.Visible = false;
            // 
            // buttonAddProduct
            // 
            this.buttonAddProduct.Name = "buttonAddProduct";
            this.buttonAddProduct.Size = new System.Drawing.Size(150, 28);
            this.buttonAddProduct.Text = "Add Step";
            this.buttonAddProduct.UseVisualStyleBackColor = true;
            this.buttonAddProduct.Click += new System.EventHandler(this.buttonAddProduct_Click);
            this.buttonAddProduct.Visible = false;
            // 
            // buttonImportStep
            // 
            this.buttonImportStep.Name = "buttonImportStep";
            this.buttonImportStep.Size = new System.Drawing.Size(150, 28);
            this.buttonImportStep.Text = "Import Steps";
            this.buttonImportStep.UseVisualStyleBackColor = true;
            this.buttonImportStep.Click += new System.EventHandler(this.buttonImportStep_Click);
            this.buttonImportStep.Visible = false;
            // 
            // buttonApplySampleContent
            // 
            this.buttonApplySampleContent.Name = "buttonApplySampleContent";
            this.buttonApplySampleContent.Size = new System.Drawing.Size(32, 28);
            this.buttonApplySampleContent.Text = "-";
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
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.MaximumSize = new System.Drawing.Size(320, 0);
            this.label8.Name = "label8";
            this.label8.Visible = false;
            // 
            // tableLayoutPanelCheckBoxes
            // 
            this.tableLayoutPanelCheckBoxes.AutoSize = true;
            this.tableLayoutPanelCheckBoxes.ColumnCount = 1;
            this.tableLayoutPanelCheckBoxes.Controls.Add(this.tableLayoutPanelBH, 0, 0);
            this.tableLayoutPanelCheckBoxes.Controls.Add(this.tableLayoutPanelCH, 0, 1);
            this.tableLayoutPanelCheckBoxes.Controls.Add(this.tableLayoutPanelPH, 0, 2);
            this.tableLayoutPanelCheckBoxes.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelCheckBoxes.Name = "tableLayoutPanelCheckBoxes";
            this.tableLayoutPanelCheckBoxes.RowCount = 3;
            // 
            // tableLayoutPanelBH
            // 
            this.tableLayoutPanelBH.AutoSize = true;
            this.tableLayoutPanelBH.ColumnCount = 4;
            this.tableLayoutPanelBH.Controls.Add(this.labelBiological, 0, 0);
            this.tableLayoutPanelBH.Controls.Add(this.checkBox1, 1, 0);
            this.tableLayoutPanelBH.Controls.Add(this.checkBox2, 2, 0);
            this.tableLayoutPanelBH.Controls.Add(this.textBoxCommentsBH, 3, 0);
            this.tableLayoutPanelBH.Name = "tableLayoutPanelBH";
            this.tableLayoutPanelBH.RowCount = 1;
            this.tableLayoutPanelBH.Visible = false;
            // 
            // labelBiological
            // 
            this.labelBiological.AutoSize = true;
            this.labelBiological.MaximumSize = new System.Drawing.Size(320, 0);
            this.labelBiological.Name = "labelBiological";
            this.labelBiological.Text = "Biological";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "Yes";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "checkBox1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox1.Click += new System.EventHandler(this.checkBox1_Click);
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Text = "No";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "checkBox2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox2.Click += new System.EventHandler(this.checkBox2_Click);
            // 
            // textBoxCommentsBH
            // 
            this.textBoxCommentsBH.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contentItemRecordBindingSource, "comments1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxCommentsBH.Name = "textBoxCommentsBH";
            this.textBoxCommentsBH.Size = new System.Drawing.Size(220, 22);
            // 
            // tableLayoutPanelCH
            // 
            this.tableLayoutPanelCH.AutoSize = true;
            this.tableLayoutPanelCH.ColumnCount = 4;
            this.tableLayoutPanelCH.Controls.Add(this.labelChemical, 0, 0);
            this.tableLayoutPanelCH.Controls.Add(this.checkBox3, 1, 0);
            this.tableLayoutPanelCH.Controls.Add(this.checkBox4, 2, 0);
            this.tableLayoutPanelCH.Controls.Add(this.textBoxCommentsCH, 3, 0);
            this.tableLayoutPanelCH.Name = "tableLayoutPanelCH";
            this.tableLayoutPanelCH.RowCount = 1;
            this.tableLayoutPanelCH.Visible = false;
            // 
            // labelChemical
            // 
            this.labelChemical.AutoSize = true;
            this.labelChemical.MaximumSize = new System.Drawing.Size(320, 0);
            this.labelChemical.Name = "labelChemical";
            this.labelChemical.Text = "Chemical";
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Text = "Yes";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "checkBox3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox3.Click += new System.EventHandler(this.checkBox3_Click);
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Text = "No";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "checkBox4", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox4.Click += new System.EventHandler(this.checkBox4_Click);
            // 
            // textBoxCommentsCH
            // 
            this.textBoxCommentsCH.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contentItemRecordBindingSource, "comments2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxCommentsCH.Name = "textBoxCommentsCH";
            this.textBoxCommentsCH.Size = new System.Drawing.Size(220, 22);
            // 
            // tableLayoutPanelPH
            // 
            this.tableLayoutPanelPH.AutoSize = true;
            this.tableLayoutPanelPH.ColumnCount = 4;
            this.tableLayoutPanelPH.Controls.Add(this.labelPhysical, 0, 0);
            this.tableLayoutPanelPH.Controls.Add(this.checkBox5, 1, 0);
            this.tableLayoutPanelPH.Controls.Add(this.checkBox6, 2, 0);
            this.tableLayoutPanelPH.Controls.Add(this.textBoxCommentsPH, 3, 0);
            this.tableLayoutPanelPH.Name = "tableLayoutPanelPH";
            this.tableLayoutPanelPH.RowCount = 1;
            this.tableLayoutPanelPH.Visible = false;
            // 
            // labelPhysical
            // 
            this.labelPhysical.AutoSize = true;
            this.labelPhysical.MaximumSize = new System.Drawing.Size(320, 0);
            this.labelPhysical.Name = "labelPhysical";
            this.labelPhysical.Text = "Physical";
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Text = "Yes";
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "checkBox5", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox5.Click += new System.EventHandler(this.checkBox5_Click);
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Text = "No";
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.contentItemRecordBindingSource, "checkBox6", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox6.Click += new System.EventHandler(this.checkBox6_Click);
            // 
            // textBoxCommentsPH
            // 
            this.textBoxCommentsPH.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.contentItemRecordBindingSource, "comments3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxCommentsPH.Name = "textBoxCommentsPH";
            this.textBoxCommentsPH.Size = new System.Drawing.Size(220, 22);
            // 
            // tableLayoutPanelRightSide
            // 
            this.tableLayoutPanelRightSide.AutoSize = true;
            this.tableLayoutPanelRightSide.ColumnCount = 1;
            this.tableLayoutPanelRightSide.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanelRightSide.Controls.Add(this.dataGridView1, 0, 1);
            this.tableLayoutPanelRightSide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRightSide.Name = "tableLayoutPanelRightSide";
            this.tableLayoutPanelRightSide.RowCount = 2;
            this.tableLayoutPanelRightSide.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRightSide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSize = true;
            this.groupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox2.Controls.Add(this.flowLayoutPanel2);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "Hazards";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.labelHazard);
            this.flowLayoutPanel2.Controls.Add(this.comboBox1);
            this.flowLayoutPanel2.Controls.Add(this.labelName);
            this.flowLayoutPanel2.Controls.Add(this.textBox1);
            this.flowLayoutPanel2.Controls.Add(this.buttonAddNumber);
            this.flowLayoutPanel2.Controls.Add(this.buttonDeleteNumber);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 18);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.WrapContents = false;
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Visible = false;
            // 
            // labelHazard
            // 
            this.labelHazard.AutoSize = true;
            this.labelHazard.MaximumSize = new System.Drawing.Size(320, 0);
            this.labelHazard.Name = "labelHazard";
            this.labelHazard.Text = "Hazard:";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(160, 22);
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.MaximumSize = new System.Drawing.Size(320, 0);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name:";
            // 
            // textBox1
            // 
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(200, 22);
            // 
            // buttonAddNumber
            // 
            this.buttonAddNumber.Name = "buttonAddNumber";
            this.buttonAddNumber.Size = new System.Drawing.Size(80, 28);
            this.buttonAddNumber.Text = "Add";
            this.buttonAddNumber.UseVisualStyleBackColor = true;
            this.buttonAddNumber.Click += new System.EventHandler(this.buttonAddNumber_Click);
            // 
            // buttonDeleteNumber
            // 
            this.buttonDeleteNumber.Name = "buttonDeleteNumber";
            this.buttonDeleteNumber.Size = new System.Drawing.Size(80, 28);
            this.buttonDeleteNumber.Text = "Delete";
            this.buttonDeleteNumber.UseVisualStyleBackColor = true;
            this.buttonDeleteNumber.Click += new System.EventHandler(this.buttonDeleteNumber_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Name = "groupBox1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HazardType,
            this.HazardName,
            this.cb2aY,
            this.cb2aN,
            this.HazardComment,
            this.PreventiveControlName,
            this.PreventiveControlComment,
            this.cb2dY,
            this.cb2dN});
            this.dataGridView1.DataSource = this.HACheckListBindingSource;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Visible = false;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.MouseLeave += new System.EventHandler(this.dataGridView1_MouseLeave);
            // 
            // HazardType
            // 
            this.HazardType.DataPropertyName = "HazardType";
            this.HazardType.HeaderText = "HazardType";
            this.HazardType.Name = "HazardType";
            this.HazardType.Width = 110;
            // 
            // HazardName
            // 
            this.HazardName.DataPropertyName = "HazardName";
            this.HazardName.HeaderText = "HazardName";
            this.HazardName.Name = "HazardName";
            this.HazardName.Width = 110;
            // 
            // cb2aY
            // 
            this.cb2aY.DataPropertyName = "cb2aY";
            this.cb2aY.HeaderText = "cb2aY";
            this.cb2aY.Name = "cb2aY";
            this.cb2aY.Width = 40;
            // 
            // cb2aN
            // 
            this.cb2aN.DataPropertyName = "cb2aN";
            this.cb2aN.HeaderText = "cb2aN";
            this.cb2aN.Name = "cb2aN";
            this.cb2aN.Width = 40;
            // 
            // HazardComment
            // 
            this.HazardComment.DataPropertyName = "HazardComment";
            this.HazardComment.HeaderText = "HazardComment";
            this.HazardComment.Name = "HazardComment";
            this.HazardComment.Width = 110;
            // 
            // PreventiveControlName
            // 
            this.PreventiveControlName.DataPropertyName = "PreventiveControlName";
            this.PreventiveControlName.HeaderText = "PreventiveControlName";
            this.PreventiveControlName.Name = "PreventiveControlName";
            this.PreventiveControlName.Width = 110;
            // 
            // PreventiveControlComment
            // 
            this.PreventiveControlComment.DataPropertyName = "PreventiveControlComment";
            this.PreventiveControlComment.HeaderText = "PreventiveControlComment";
            this.PreventiveControlComment.Name = "PreventiveControlComment";
            this.PreventiveControlComment.Width = 110;
            // 
            // cb2dY
            // 
            this.cb2dY.DataPropertyName = "cb2dY";
            this.cb2dY.HeaderText = "cb2dY";
            this.cb2dY.Name = "cb2dY";
            this.cb2dY.Width = 40;
            // 
            // cb2dN
            // 
            this.cb2dN.DataPropertyName = "cb2dN";
            this.cb2dN.HeaderText = "cb2dN";
            this.cb2dN.Name = "cb2dN";
            this.cb2dN.Width = 40;
            // 
            // contentItemRecordBindingSource
            // 
            this.contentItemRecordBindingSource.DataSource = typeof(PlanBuilderBRL.ContentItemRecord1);
            // 
            // HACheckListBindingSource
            // 
            this.HACheckListBindingSource.DataSource = typeof(PlanBuilderDAL.HACheckListXML1);
            this.HACheckListBindingSource.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(this.HACheckListBindingSource_BindingComplete);
            this.HACheckListBindingSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.HACheckListBindingSource_ListChanged);
            // 
            // contextMenuStripHeading
            // 
            this.contextMenuStripHeading.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteStepToolStripMenuItem});
            this.contextMenuStripHeading.Name = "contextMenuStripHeading";
            // 
            // deleteStepToolStripMenuItem
            // 
            this.deleteStepToolStripMenuItem.Name = "deleteStepToolStripMenuItem";
            this.deleteStepToolStripMenuItem.Text = "Delete Step...";
            this.deleteStepToolStripMenuItem.Click += new System.EventHandler(this.deleteStepToolStripMenuItem_Click);
            // 
            // HazardAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMain);
            this.Name = "HazardAnalysis";
            this.Size = new System.Drawing.Size(1000, 640);
            this.Load += new System.EventHandler(this.HazardAnalysis_Load);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainerRight.Panel1.ResumeLayout(false);
            this.splitContainerRight.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).EndInit();
            this.splitContainerRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentItemRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HACheckListBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.TreeView treeViewMain;
        private System.Windows.Forms.ImageList imageListTree;
        private System.Windows.Forms.SplitContainer splitContainerRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSectionDescription;
        private System.Windows.Forms.Label labelHeading;
        private System.Windows.Forms.Label labelheading1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelExplanation;
        private System.Windows.Forms.Label labelWhyStatement;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBoxProductName;
        private System.Windows.Forms.Button buttonAddProduct;
        private System.Windows.Forms.Button buttonImportStep;
        private System.Windows.Forms.Button buttonApplySampleContent;
        private System.Windows.Forms.Button buttonplus;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCheckBoxes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBH;
        private System.Windows.Forms.Label labelBiological;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.TextBox textBoxCommentsBH;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCH;
        private System.Windows.Forms.Label labelChemical;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.TextBox textBoxCommentsCH;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPH;
        private System.Windows.Forms.Label labelPhysical;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.TextBox textBoxCommentsPH;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightSide;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label labelHazard;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button buttonAddNumber;
        private System.Windows.Forms.Button buttonDeleteNumber;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn HazardType;
        private System.Windows.Forms.DataGridViewTextBoxColumn HazardName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cb2aY;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cb2aN;
        private System.Windows.Forms.DataGridViewTextBoxColumn HazardComment;
        private System.Windows.Forms.DataGridViewTextBoxColumn PreventiveControlName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PreventiveControlComment;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cb2dY;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cb2dN;
        private System.Windows.Forms.BindingSource contentItemRecordBindingSource;
        private System.Windows.Forms.BindingSource HACheckListBindingSource;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripHeading;
        private System.Windows.Forms.ToolStripMenuItem deleteStepToolStripMenuItem;
    }
}
