/*
 * Runs the main dialog, which holds one ParameterModel of routing and unit settings, wraps it in a
 * Controller, and mirrors its values into the combo boxes and thread counter. The model comes from
 * defaults, from a binary-serialized configuration file named on the command line, or from the
 * Load button. Every time the model is replaced, a new Controller is built so the two stay paired.
 * Start launches the controller's background work, and a half-second timer polls its row counts
 * into the status labels until the controller reports it has finished. UpdateGUI recomputes which
 * controls are enabled from the processing flag, the license state and the route type, and it is
 * called after each change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace MPMileage
{
    /// <summary>
    /// The main MPMileage GUI dialog.
    /// </summary>
    internal class MainForm : Form
    {
        #region Windows Fields
        /// <summary>
        /// Owns the timer and the tooltip, which are both created with this container, so disposing
        /// it in Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxData;
        private System.Windows.Forms.GroupBox groupBoxMapPoint;
        private System.Windows.Forms.GroupBox groupBoxRouting;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private Button buttonExit;
        private Button buttonStartStop;
        private Button buttonAbout;
        private Label lblTimeUnits;
        private Label lblDistUnits;
        private Label lblRouteType;
        private ComboBox comboBoxRouteType;
        private ComboBox comboBoxDistUnits;
        private ComboBox comboBoxTimeUnits;
        private Button buttonCosts;
        private Button buttonPreferences;
        private Button buttonSpeeds;
        /// <summary>
        /// Ticks every 500 ms, but only between Start and the point where processing finishes or is
        /// stopped.
        /// </summary>
        private Timer myTimer;
        private Button buttonDatabase;
        private Label lblComment;
        private Label lblDatabase;
        private Label lblStatus;
        private Label lblStatus2;
        private ProgressBar progressBar1;
        private Button buttonHelp;
        private Button buttonRegister;
        private Button buttonBuy;
        private Label lblStatus3;
        private ToolTip toolTip1;
        private Button buttonTimes;
        /// <summary>
        /// The designer limits this to exactly 1; MainForm_Load and buttonLoadConfig_Click widen
        /// the range to the processor count.
        /// </summary>
        private NumericUpDown numericUpDownThreads;
        private Label lblThreads;
        private GroupBox groupBoxConfig;
        private Button buttonSaveConfig;
        private Button buttonLoadConfig;
        #endregion

        #region Public Fields

        /// <summary>
        /// The global parameter model.
        /// </summary>
        internal ParameterModel myPM;

        /// <summary>
        /// The global processing controller.
        /// </summary>
        internal Controller myController;

        /// <summary>
        /// The global key verifier.
        /// </summary>
        internal KeyVerifier myKV;

        #endregion

        #region Private Fields

        /// <summary>
        /// Set when Start is pressed. Cleared by the timer when the controller finishes, by a
        /// confirmed user stop, or on closing. UpdateGUI uses it to lock the settings controls.
        /// </summary>
        private bool _bProcessing; // true, if we are crunching rows

        // Running processing time.
        private DateTime _dtStartTime;

        #endregion

        #region Constructors and Dispose

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is false on the finalizer path, where managed components must not be
            // touched, so they are only released on an explicit Dispose.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The Windows Forms designer constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MainForm ) );
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.buttonDatabase = new System.Windows.Forms.Button();
            this.groupBoxMapPoint = new System.Windows.Forms.GroupBox();
            this.numericUpDownThreads = new System.Windows.Forms.NumericUpDown();
            this.lblThreads = new System.Windows.Forms.Label();
            this.groupBoxRouting = new System.Windows.Forms.GroupBox();
            this.buttonTimes = new System.Windows.Forms.Button();
            this.buttonCosts = new System.Windows.Forms.Button();
            this.buttonPreferences = new System.Windows.Forms.Button();
            this.buttonSpeeds = new System.Windows.Forms.Button();
            this.comboBoxTimeUnits = new System.Windows.Forms.ComboBox();
            this.comboBoxDistUnits = new System.Windows.Forms.ComboBox();
            this.comboBoxRouteType = new System.Windows.Forms.ComboBox();
            this.lblTimeUnits = new System.Windows.Forms.Label();
            this.lblDistUnits = new System.Windows.Forms.Label();
            this.lblRouteType = new System.Windows.Forms.Label();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.lblStatus3 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblStatus2 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.buttonStartStop = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.myTimer = new System.Windows.Forms.Timer( this.components );
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonRegister = new System.Windows.Forms.Button();
            this.buttonBuy = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
            this.buttonSaveConfig = new System.Windows.Forms.Button();
            this.buttonLoadConfig = new System.Windows.Forms.Button();
            this.groupBoxConfig = new System.Windows.Forms.GroupBox();
            this.groupBoxData.SuspendLayout();
            this.groupBoxMapPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreads)).BeginInit();
            this.groupBoxRouting.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.groupBoxConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxData
            // 
            this.groupBoxData.Controls.Add( this.lblComment );
            this.groupBoxData.Controls.Add( this.lblDatabase );
            this.groupBoxData.Controls.Add( this.buttonDatabase );
            this.groupBoxData.Location = new System.Drawing.Point( 13, 12 );
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.Size = new System.Drawing.Size( 427, 96 );
            this.groupBoxData.TabIndex = 0;
            this.groupBoxData.TabStop = false;
            this.groupBoxData.Text = "Database";
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point( 13, 62 );
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size( 284, 27 );
            this.lblComment.TabIndex = 2;
            this.lblComment.Text = "You need to select a data source.";
            // 
            // lblDatabase
            // 
            this.lblDatabase.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDatabase.Location = new System.Drawing.Point( 14, 22 );
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size( 404, 33 );
            this.lblDatabase.TabIndex = 1;
            this.lblDatabase.Text = "(none set)";
            // 
            // buttonDatabase
            // 
            this.buttonDatabase.Location = new System.Drawing.Point( 337, 60 );
            this.buttonDatabase.Name = "buttonDatabase";
            this.buttonDatabase.Size = new System.Drawing.Size( 75, 23 );
            this.buttonDatabase.TabIndex = 2;
            this.buttonDatabase.Text = "Change";
            this.toolTip1.SetToolTip( this.buttonDatabase, "Press this button to set all of the database parameters." );
            this.buttonDatabase.UseVisualStyleBackColor = true;
            this.buttonDatabase.Click += new System.EventHandler( this.buttonDatabase_Click );
            // 
            // groupBoxMapPoint
            // 
            this.groupBoxMapPoint.Controls.Add( this.numericUpDownThreads );
            this.groupBoxMapPoint.Controls.Add( this.lblThreads );
            this.groupBoxMapPoint.Location = new System.Drawing.Point( 14, 118 );
            this.groupBoxMapPoint.Name = "groupBoxMapPoint";
            this.groupBoxMapPoint.Size = new System.Drawing.Size( 293, 86 );
            this.groupBoxMapPoint.TabIndex = 3;
            this.groupBoxMapPoint.TabStop = false;
            this.groupBoxMapPoint.Text = "Multithreading";
            // 
            // numericUpDownThreads
            // 
            this.numericUpDownThreads.Location = new System.Drawing.Point( 171, 24 );
            this.numericUpDownThreads.Maximum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.numericUpDownThreads.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.numericUpDownThreads.Name = "numericUpDownThreads";
            this.numericUpDownThreads.Size = new System.Drawing.Size( 48, 20 );
            this.numericUpDownThreads.TabIndex = 4;
            this.numericUpDownThreads.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip( this.numericUpDownThreads, "Enter the number of processing threads (CPUs) to use." );
            this.numericUpDownThreads.Value = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.numericUpDownThreads.ValueChanged += new System.EventHandler( this.numericUpDownThreads_ValueChanged );
            // 
            // lblThreads
            // 
            this.lblThreads.AutoSize = true;
            this.lblThreads.Location = new System.Drawing.Point( 13, 26 );
            this.lblThreads.Name = "lblThreads";
            this.lblThreads.Size = new System.Drawing.Size( 151, 13 );
            this.lblThreads.TabIndex = 4;
            this.lblThreads.Text = "Number of processing threads:";
            // 
            // groupBoxRouting
            // 
            this.groupBoxRouting.Controls.Add( this.buttonTimes );
            this.groupBoxRouting.Controls.Add( this.buttonCosts );
            this.groupBoxRouting.Controls.Add( this.buttonPreferences );
            this.groupBoxRouting.Controls.Add( this.buttonSpeeds );
            this.groupBoxRouting.Controls.Add( this.comboBoxTimeUnits );
            this.groupBoxRouting.Controls.Add( this.comboBoxDistUnits );
            this.groupBoxRouting.Controls.Add( this.comboBoxRouteType );
            this.groupBoxRouting.Controls.Add( this.lblTimeUnits );
            this.groupBoxRouting.Controls.Add( this.lblDistUnits );
            this.groupBoxRouting.Controls.Add( this.lblRouteType );
            this.groupBoxRouting.Location = new System.Drawing.Point( 14, 219 );
            this.groupBoxRouting.Name = "groupBoxRouting";
            this.groupBoxRouting.Size = new System.Drawing.Size( 341, 130 );
            this.groupBoxRouting.TabIndex = 8;
            this.groupBoxRouting.TabStop = false;
            this.groupBoxRouting.Text = "Routing Parameters";
            // 
            // buttonTimes
            // 
            this.buttonTimes.Location = new System.Drawing.Point( 224, 73 );
            this.buttonTimes.Name = "buttonTimes";
            this.buttonTimes.Size = new System.Drawing.Size( 101, 23 );
            this.buttonTimes.TabIndex = 15;
            this.buttonTimes.Text = "Rest Stop Times";
            this.toolTip1.SetToolTip( this.buttonTimes, "Press this to set the overnight and rest stop settings." );
            this.buttonTimes.UseVisualStyleBackColor = true;
            this.buttonTimes.Click += new System.EventHandler( this.buttonTimes_Click );
            // 
            // buttonCosts
            // 
            this.buttonCosts.Location = new System.Drawing.Point( 224, 99 );
            this.buttonCosts.Name = "buttonCosts";
            this.buttonCosts.Size = new System.Drawing.Size( 101, 23 );
            this.buttonCosts.TabIndex = 16;
            this.buttonCosts.Text = "Costs";
            this.toolTip1.SetToolTip( this.buttonCosts, "Press this to set the driving cost parameters (fuel economy,etc)." );
            this.buttonCosts.UseVisualStyleBackColor = true;
            this.buttonCosts.Click += new System.EventHandler( this.buttonCosts_Click );
            // 
            // buttonPreferences
            // 
            this.buttonPreferences.Location = new System.Drawing.Point( 224, 47 );
            this.buttonPreferences.Name = "buttonPreferences";
            this.buttonPreferences.Size = new System.Drawing.Size( 101, 23 );
            this.buttonPreferences.TabIndex = 14;
            this.buttonPreferences.Text = "Road Preferences";
            this.toolTip1.SetToolTip( this.buttonPreferences, "Press this to select the preferences for each road type." );
            this.buttonPreferences.UseVisualStyleBackColor = true;
            this.buttonPreferences.Click += new System.EventHandler( this.buttonPreferences_Click );
            // 
            // buttonSpeeds
            // 
            this.buttonSpeeds.Location = new System.Drawing.Point( 224, 19 );
            this.buttonSpeeds.Name = "buttonSpeeds";
            this.buttonSpeeds.Size = new System.Drawing.Size( 101, 23 );
            this.buttonSpeeds.TabIndex = 13;
            this.buttonSpeeds.Text = "Road Speeds";
            this.toolTip1.SetToolTip( this.buttonSpeeds, "Press this to set the road speeds for each road type." );
            this.buttonSpeeds.UseVisualStyleBackColor = true;
            this.buttonSpeeds.Click += new System.EventHandler( this.buttonSpeeds_Click );
            // 
            // comboBoxTimeUnits
            // 
            this.comboBoxTimeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeUnits.FormattingEnabled = true;
            this.comboBoxTimeUnits.Items.AddRange( new object[] {
            "Minutes",
            "Hours"} );
            this.comboBoxTimeUnits.Location = new System.Drawing.Point( 96, 73 );
            this.comboBoxTimeUnits.Name = "comboBoxTimeUnits";
            this.comboBoxTimeUnits.Size = new System.Drawing.Size( 114, 21 );
            this.comboBoxTimeUnits.TabIndex = 12;
            this.toolTip1.SetToolTip( this.comboBoxTimeUnits, "Select the travel time units to use." );
            this.comboBoxTimeUnits.SelectedIndexChanged += new System.EventHandler( this.comboBoxTimeUnits_SelectedIndexChanged );
            // 
            // comboBoxDistUnits
            // 
            this.comboBoxDistUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDistUnits.FormattingEnabled = true;
            this.comboBoxDistUnits.Items.AddRange( new object[] {
            "Miles",
            "Kilometers"} );
            this.comboBoxDistUnits.Location = new System.Drawing.Point( 96, 46 );
            this.comboBoxDistUnits.Name = "comboBoxDistUnits";
            this.comboBoxDistUnits.Size = new System.Drawing.Size( 114, 21 );
            this.comboBoxDistUnits.TabIndex = 10;
            this.toolTip1.SetToolTip( this.comboBoxDistUnits, "Select the distance units to use." );
            this.comboBoxDistUnits.SelectedIndexChanged += new System.EventHandler( this.comboBoxDistUnits_SelectedIndexChanged );
            // 
            // comboBoxRouteType
            // 
            this.comboBoxRouteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRouteType.FormattingEnabled = true;
            this.comboBoxRouteType.Items.AddRange( new object[] {
            "Quickest Route",
            "Shortest Route",
            "Preferred Roads",
            "Straight Line"} );
            this.comboBoxRouteType.Location = new System.Drawing.Point( 96, 19 );
            this.comboBoxRouteType.Name = "comboBoxRouteType";
            this.comboBoxRouteType.Size = new System.Drawing.Size( 114, 21 );
            this.comboBoxRouteType.TabIndex = 9;
            this.toolTip1.SetToolTip( this.comboBoxRouteType, "Select the route type to calculate." );
            this.comboBoxRouteType.SelectedIndexChanged += new System.EventHandler( this.comboBoxRouteType_SelectedIndexChanged );
            // 
            // lblTimeUnits
            // 
            this.lblTimeUnits.AutoSize = true;
            this.lblTimeUnits.Location = new System.Drawing.Point( 12, 77 );
            this.lblTimeUnits.Name = "lblTimeUnits";
            this.lblTimeUnits.Size = new System.Drawing.Size( 60, 13 );
            this.lblTimeUnits.TabIndex = 2;
            this.lblTimeUnits.Text = "Time Units:";
            // 
            // lblDistUnits
            // 
            this.lblDistUnits.AutoSize = true;
            this.lblDistUnits.Location = new System.Drawing.Point( 13, 49 );
            this.lblDistUnits.Name = "lblDistUnits";
            this.lblDistUnits.Size = new System.Drawing.Size( 79, 13 );
            this.lblDistUnits.TabIndex = 1;
            this.lblDistUnits.Text = "Distance Units:";
            // 
            // lblRouteType
            // 
            this.lblRouteType.AutoSize = true;
            this.lblRouteType.Location = new System.Drawing.Point( 13, 23 );
            this.lblRouteType.Name = "lblRouteType";
            this.lblRouteType.Size = new System.Drawing.Size( 66, 13 );
            this.lblRouteType.TabIndex = 0;
            this.lblRouteType.Text = "Route Type:";
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add( this.lblStatus3 );
            this.groupBoxStatus.Controls.Add( this.progressBar1 );
            this.groupBoxStatus.Controls.Add( this.lblStatus2 );
            this.groupBoxStatus.Controls.Add( this.lblStatus );
            this.groupBoxStatus.Controls.Add( this.buttonStartStop );
            this.groupBoxStatus.Location = new System.Drawing.Point( 14, 364 );
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Size = new System.Drawing.Size( 341, 114 );
            this.groupBoxStatus.TabIndex = 17;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";
            // 
            // lblStatus3
            // 
            this.lblStatus3.Location = new System.Drawing.Point( 6, 81 );
            this.lblStatus3.Name = "lblStatus3";
            this.lblStatus3.Size = new System.Drawing.Size( 240, 18 );
            this.lblStatus3.TabIndex = 11;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point( 16, 19 );
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size( 309, 19 );
            this.progressBar1.TabIndex = 3;
            this.toolTip1.SetToolTip( this.progressBar1, "The current processing status." );
            // 
            // lblStatus2
            // 
            this.lblStatus2.Location = new System.Drawing.Point( 88, 63 );
            this.lblStatus2.Name = "lblStatus2";
            this.lblStatus2.Size = new System.Drawing.Size( 158, 18 );
            this.lblStatus2.TabIndex = 2;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point( 6, 47 );
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size( 329, 18 );
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "(not running)";
            // 
            // buttonStartStop
            // 
            this.buttonStartStop.Location = new System.Drawing.Point( 252, 68 );
            this.buttonStartStop.Name = "buttonStartStop";
            this.buttonStartStop.Size = new System.Drawing.Size( 73, 31 );
            this.buttonStartStop.TabIndex = 18;
            this.buttonStartStop.Text = "Start";
            this.toolTip1.SetToolTip( this.buttonStartStop, "Press this to start or stop processing." );
            this.buttonStartStop.UseVisualStyleBackColor = true;
            this.buttonStartStop.Click += new System.EventHandler( this.buttonStartStop_Click );
            // 
            // buttonExit
            // 
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonExit.Location = new System.Drawing.Point( 365, 454 );
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size( 75, 25 );
            this.buttonExit.TabIndex = 23;
            this.buttonExit.Text = "E&xit";
            this.toolTip1.SetToolTip( this.buttonExit, "Press to exit MPMileage." );
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler( this.buttonExit_Click );
            // 
            // buttonAbout
            // 
            this.buttonAbout.Location = new System.Drawing.Point( 365, 397 );
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size( 75, 25 );
            this.buttonAbout.TabIndex = 22;
            this.buttonAbout.Text = "About";
            this.toolTip1.SetToolTip( this.buttonAbout, "Displays the MPMileage version information." );
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Click += new System.EventHandler( this.buttonAbout_Click );
            // 
            // myTimer
            // 
            this.myTimer.Interval = 500;
            this.myTimer.Tick += new System.EventHandler( this.myTimer_Tick );
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point( 365, 366 );
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size( 75, 25 );
            this.buttonHelp.TabIndex = 21;
            this.buttonHelp.Text = "&Help";
            this.toolTip1.SetToolTip( this.buttonHelp, "Displays the MPMileage Help file." );
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler( this.buttonHelp_Click );
            // 
            // buttonRegister
            // 
            this.buttonRegister.Location = new System.Drawing.Point( 365, 224 );
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new System.Drawing.Size( 75, 30 );
            this.buttonRegister.TabIndex = 19;
            this.buttonRegister.Text = "&Register";
            this.toolTip1.SetToolTip( this.buttonRegister, "Press this to enter your registration information." );
            this.buttonRegister.UseVisualStyleBackColor = true;
            this.buttonRegister.Click += new System.EventHandler( this.buttonRegister_Click );
            // 
            // buttonBuy
            // 
            this.buttonBuy.Location = new System.Drawing.Point( 365, 262 );
            this.buttonBuy.Name = "buttonBuy";
            this.buttonBuy.Size = new System.Drawing.Size( 75, 30 );
            this.buttonBuy.TabIndex = 20;
            this.buttonBuy.Text = "&Buy Now";
            this.toolTip1.SetToolTip( this.buttonBuy, "Press this to go to the Internet to buy an MPMileage license." );
            this.buttonBuy.UseVisualStyleBackColor = true;
            this.buttonBuy.Click += new System.EventHandler( this.buttonBuy_Click );
            // 
            // buttonSaveConfig
            // 
            this.buttonSaveConfig.Location = new System.Drawing.Point( 18, 49 );
            this.buttonSaveConfig.Name = "buttonSaveConfig";
            this.buttonSaveConfig.Size = new System.Drawing.Size( 75, 23 );
            this.buttonSaveConfig.TabIndex = 7;
            this.buttonSaveConfig.Text = "Save";
            this.toolTip1.SetToolTip( this.buttonSaveConfig, "Save this MPMileage configuration for use in the future" );
            this.buttonSaveConfig.UseVisualStyleBackColor = true;
            this.buttonSaveConfig.Click += new System.EventHandler( this.buttonSaveConfig_Click );
            // 
            // buttonLoadConfig
            // 
            this.buttonLoadConfig.Location = new System.Drawing.Point( 18, 19 );
            this.buttonLoadConfig.Name = "buttonLoadConfig";
            this.buttonLoadConfig.Size = new System.Drawing.Size( 75, 23 );
            this.buttonLoadConfig.TabIndex = 6;
            this.buttonLoadConfig.Text = "Load";
            this.toolTip1.SetToolTip( this.buttonLoadConfig, "Load a pre-saved MPMileage configuration file" );
            this.buttonLoadConfig.UseVisualStyleBackColor = true;
            this.buttonLoadConfig.Click += new System.EventHandler( this.buttonLoadConfig_Click );
            // 
            // groupBoxConfig
            // 
            this.groupBoxConfig.Controls.Add( this.buttonSaveConfig );
            this.groupBoxConfig.Controls.Add( this.buttonLoadConfig );
            this.groupBoxConfig.Location = new System.Drawing.Point( 329, 118 );
            this.groupBoxConfig.Name = "groupBoxConfig";
            this.groupBoxConfig.Size = new System.Drawing.Size( 111, 86 );
            this.groupBoxConfig.TabIndex = 5;
            this.groupBoxConfig.TabStop = false;
            this.groupBoxConfig.Text = "Configuration";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 452, 494 );
            this.Controls.Add( this.groupBoxConfig );
            this.Controls.Add( this.buttonBuy );
            this.Controls.Add( this.buttonRegister );
            this.Controls.Add( this.buttonHelp );
            this.Controls.Add( this.buttonAbout );
            this.Controls.Add( this.buttonExit );
            this.Controls.Add( this.groupBoxStatus );
            this.Controls.Add( this.groupBoxRouting );
            this.Controls.Add( this.groupBoxMapPoint );
            this.Controls.Add( this.groupBoxData );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "MPMileage";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.MainForm_FormClosing );
            this.Load += new System.EventHandler( this.MainForm_Load );
            this.groupBoxData.ResumeLayout( false );
            this.groupBoxMapPoint.ResumeLayout( false );
            this.groupBoxMapPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreads)).EndInit();
            this.groupBoxRouting.ResumeLayout( false );
            this.groupBoxRouting.PerformLayout();
            this.groupBoxStatus.ResumeLayout( false );
            this.groupBoxConfig.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        /// <summary>
        /// Runs the default MPMileage main form. This starts with
        /// default settings, somewhat of a fresh install.
        /// </summary>
        public MainForm()
        {
            // Creates the controls and wires their handlers; nothing here touches them until Load
            // fires.
            InitializeComponent();

            // Create an empty/default parameter model.
            myPM = new ParameterModel();
            // The controller gets this exact model instance, so any later replacement of myPM must
            // also replace the controller.
            myController = new Controller( myPM );

            _bProcessing = false;
        }

        /// <summary>
        /// Runs the MPMileage main form starting with command-line
        /// startup arguments.
        /// </summary>
        /// <param name="args">The array of command line startup arguments.</param>
        public MainForm( string[] args )
        {
            // Builds the controls first; the model is chosen below and the controller is created
            // afterwards from whichever model survives.
            InitializeComponent();

            // Is there a command line argument?
            if( args.Length >= 1 )
            {
                // Any failure lands in the catch and falls back to defaults, so the form still
                // opens. Failures include a missing file, unreadable content, or a stream holding
                // another type (the cast throws InvalidCastException).
                try
                {
                    // The single parameter represents the path to
                    // a saved MPmileage configuration file. Let's
                    // try to open it.
                    string filename = args[0];

                    // buttonLoadConfig_Click uses the same formatter and ParameterModelBinder
                    // setup, so both paths read files the same way.
                    IFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new ParameterModelBinder();
                    using( Stream stream = new FileStream( filename,
                      FileMode.Open, FileAccess.Read, FileShare.Read ) )
                    {
                        // myPM is only assigned if both Deserialize and the cast succeed;
                        // otherwise the field is still null here and the catch must create a
                        // model.
                        myPM = (ParameterModel)formatter.Deserialize( stream );
                    }
                    // Recorded only after a successful read. The Load and Save dialogs later use
                    // it as their starting file.
                    myPM.ConfigFile = filename;
                }
                catch
                {
                    // Ignore this parameter
                    MessageBox.Show( "Command line parameters are being ignored.\n" +
                        "The parameters were invalid or the specified configuration file could not be read.",
                        "MPMileage: Initialization", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    // Needed because a failed read leaves myPM unassigned.
                    myPM = new ParameterModel();
                }
            }
            else // No valid command line arguments found. Use defaults.
            {
                // Create an empty/default parameter model.
                myPM = new ParameterModel();
            }

            // Created after the model is final, whichever branch produced it.
            myController = new Controller( myPM );

            _bProcessing = false;
        }

        #endregion

        /// <summary>
        /// Checks the license, closes on failure, then widens the thread range, copies the model
        /// into the controls, opens the database and refreshes the controls.
        /// </summary>
        private void MainForm_Load( object sender, EventArgs e )
        {
            // Do this here so the main form is visible. An error may occur.
            myKV = new KeyVerifier();

            // The return stops the remaining setup from running on a form that is already closing.
            if( !myKV.CheckKeyOkay() )
            {
                // Close the entire program.
                this.Close();
                return;
            }

            // Hide buttons if a license key is found.
            this.buttonRegister.Visible = myKV.TrialLicense;
            // Buy visibility and Register visibility come from separate verifier flags, so either
            // can show without the other.
            this.buttonBuy.Visible = myKV.ShowBuyButtons;

            // Set up the thread count limits.
            int MaxThreads = System.Environment.ProcessorCount;
            // Minimum and Maximum must be set before Value, because a Value outside the range
            // throws. Example: on 8 processors with 12 saved threads, the model is clamped to 8
            // and Value becomes 8.
            this.numericUpDownThreads.Minimum = 1;
            this.numericUpDownThreads.Maximum = MaxThreads;
            if( MaxThreads < myPM.NumberOfThreads )
            {
                myPM.NumberOfThreads = MaxThreads;
            }
            // Setting Value raises ValueChanged, which writes the same number back into myPM.
            this.numericUpDownThreads.Value = myPM.NumberOfThreads;

            // The casts rely on the enum order matching the item order: Quickest, Shortest,
            // Preferred, Straight; Miles, Kilometers; Minutes, Hours. Changing the index raises
            // SelectedIndexChanged, which calls UpdateGUI, so myKV must already exist, and it
            // does.
            this.comboBoxRouteType.SelectedIndex = (int)myPM.RouteType;
            this.comboBoxDistUnits.SelectedIndex = (int)myPM.DistanceUnits;
            this.comboBoxTimeUnits.SelectedIndex = (int)myPM.TimeUnits;

            // Open the database right away
            myController.DataManager.AttemptToOpenEverything();

            // Runs after the database open so the description and the readiness text reflect it.
            UpdateGUI();
        }

        /// <summary>
        /// Sets the GUI controls as enabled or disabled, depending on
        /// the current state of the processing machinery.
        /// </summary>
        private void UpdateGUI()
        {
            // Our baseline "enabled" flag for most buttons.
            bool ok = !_bProcessing && !myKV.Expired;

            // Road preferences apply only to the preferred-roads route. A straight-line route
            // disables the speed, cost and time controls whatever else is requested.
            this.buttonPreferences.Enabled = ok && myPM.RouteType == RouteTypeEnum.geoSegmentPreferred;
            this.buttonSpeeds.Enabled = ok && myPM.RouteType != RouteTypeEnum.geoSegmentStraight;
            this.buttonCosts.Enabled = ok && myPM.CostRequested && myPM.RouteType != RouteTypeEnum.geoSegmentStraight;
            this.buttonTimes.Enabled = ok && myPM.TimeRequested && myPM.RouteType != RouteTypeEnum.geoSegmentStraight;
            this.comboBoxTimeUnits.Enabled = ok && myPM.TimeRequested && myPM.RouteType != RouteTypeEnum.geoSegmentStraight;
            this.comboBoxDistUnits.Enabled = ok && myPM.DistanceRequested;

            // These labels ignore ok, so they keep their look while processing and only follow the
            // requested outputs and route type.
            this.lblTimeUnits.Enabled = myPM.TimeRequested && myPM.RouteType != RouteTypeEnum.geoSegmentStraight;
            this.lblDistUnits.Enabled = myPM.DistanceRequested;

            // Set the database description.
            this.lblDatabase.Text = myController.DataManager.DatabaseDescription;

            // Not much left. Some readiness and error messages.
            lblComment.Text = myController.DataManager.StillRequiredComment;
            // While processing, ok is false, which keeps this button enabled so it can act as
            // Stop. When idle, it needs the data manager to report ready. Example: processing and
            // not expired gives true.
            buttonStartStop.Enabled = myController.DataManager.ReadyToProcess || !ok;
            buttonAbout.Enabled = ok;
            buttonHelp.Enabled = ok;
            buttonDatabase.Enabled = ok;
            // Exit is locked during a run; closing the window another way goes through
            // MainForm_FormClosing instead.
            buttonExit.Enabled = ok;
            buttonLoadConfig.Enabled = ok;
            buttonSaveConfig.Enabled = ok;
            numericUpDownThreads.Enabled = ok;
            comboBoxRouteType.Enabled = ok;
            // An expired license disables Start/Stop regardless of the line above.
            buttonStartStop.Enabled &= !myKV.Expired;

            // Trial stuff. Remind them!
            if( myKV.Expired )
            {
                // Expired is checked first, so an expired trial shows EXPIRED rather than Trial.
                this.Text = "MPMileage: Trial, EXPIRED";
            }
            else if( myKV.TrialLicense )
            {
                this.Text = "MPMileage: Trial";
            }
            else
            {
                this.Text = "MPMileage";
            }
            // Recomputed each time so a key accepted through Register takes effect on the next
            // refresh.
            this.buttonRegister.Visible = myKV.TrialLicense;
            this.buttonBuy.Visible = myKV.ShowBuyButtons;

        }

        /// <summary>
        /// Reset our GUI status controls.
        /// </summary>
        private void ResetStatusLabels()
        {
            // Called after any settings change so figures from an earlier run are not shown
            // against new settings. The gauge returns to 0..100.
            this.lblStatus.Text = "(not running)";
            this.lblStatus2.Text = "";
            this.lblStatus3.Text = "";
            this.progressBar1.Value = 0;
            this.progressBar1.Minimum = 0;
            this.progressBar1.Maximum = 100;
        }
        #region GUI Event Handlers
        // Various dialogs and movements...
        private void buttonAbout_Click( object sender, EventArgs e )
        {
            // The using block disposes the modal box once it closes.
            using( AboutBox MyAboutBox = new AboutBox( myKV ) )
            {
                MyAboutBox.ShowDialog();
            }
        }

        /// <summary>
        /// Only this button calls SaveSettings; closing the window another way skips it.
        /// </summary>
        private void buttonExit_Click( object sender, EventArgs e )
        {
            // Save last-used settings
            myPM.SaveSettings();

            // Exit the program.
            this.Close();
        }

        /// <summary>
        /// The control's range keeps the value between 1 and the processor count once Load has run.
        /// </summary>
        private void numericUpDownThreads_ValueChanged( object sender, EventArgs e )
        {
            myPM.NumberOfThreads = (int)numericUpDownThreads.Value;
        }

        /// <summary>
        /// Also fires when Load or a config load changes the index, but not when the new index
        /// equals the old one.
        /// </summary>
        private void comboBoxRouteType_SelectedIndexChanged( object sender, EventArgs e )
        {
            // The user has modified our "Route type" combobox.
            myPM.RouteType = (RouteTypeEnum)comboBoxRouteType.SelectedIndex;
            ResetStatusLabels();
            UpdateGUI();
        }

        private void comboBoxDistUnits_SelectedIndexChanged( object sender, EventArgs e )
        {
            // The user has modified our "Distance units" combobox.
            myPM.DistanceUnits = (DistanceUnitsEnum)comboBoxDistUnits.SelectedIndex;
            ResetStatusLabels();
            UpdateGUI();
        }

        private void comboBoxTimeUnits_SelectedIndexChanged( object sender, EventArgs e )
        {
            // The user has modified our "Time units" combobox.
            myPM.TimeUnits = (TimeUnitsEnum)comboBoxTimeUnits.SelectedIndex;
            ResetStatusLabels();
            UpdateGUI();
        }

        /// <summary>
        /// The result of these settings dialogs is not checked, so the status is cleared however
        /// the dialog closes. Each dialog receives the shared model.
        /// </summary>
        private void buttonSpeeds_Click( object sender, EventArgs e )
        {
            // Set the road speeds.
            using( RoadSpeedForm dialog = new RoadSpeedForm( myPM ) )
            {
                dialog.ShowDialog();
                ResetStatusLabels();
            }
        }

        /// <summary>
        /// Same pattern as buttonSpeeds_Click, for road preferences.
        /// </summary>
        private void buttonPreferences_Click( object sender, EventArgs e )
        {
            // Set the road preferences.
            using( RoadPreferenceForm dialog = new RoadPreferenceForm( myPM ) )
            {
                dialog.ShowDialog();
                ResetStatusLabels();
            }
        }

        /// <summary>
        /// Same pattern as buttonSpeeds_Click, for driving costs.
        /// </summary>
        private void buttonCosts_Click( object sender, EventArgs e )
        {
            // Set the costs.
            using( DrivingCostsForm dialog = new DrivingCostsForm( myPM ) )
            {
                dialog.ShowDialog();
                ResetStatusLabels();
            }
        }

        /// <summary>
        /// Same pattern as buttonSpeeds_Click, for rest stop times.
        /// </summary>
        private void buttonTimes_Click( object sender, EventArgs e )
        {
            // Set the times.
            using( TimeCalcsForm dialog = new TimeCalcsForm( myPM ) )
            {
                dialog.ShowDialog();
                ResetStatusLabels();
            }
        }

        private void buttonHelp_Click( object sender, EventArgs e )
        {
            // The help file is expected in the same folder as the running executable.
            string SourceDirectory = System.IO.Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location );
            Help.ShowHelpIndex( this, SourceDirectory + @"\MPMileage.chm" );

        }

        /// <summary>
        /// Display the dialog to enter a license key.
        /// </summary>
        private void buttonRegister_Click( object sender, EventArgs e )
        {
            // Only an OK result checks the name and key; cancelling leaves the license state
            // unchanged.
            using( KeyEntry dialog = new KeyEntry() )
            {
                DialogResult result = dialog.ShowDialog();

                if( result == DialogResult.OK )
                {
                    // An OK result means the user entered a name and key. Check them.
                    if( myKV.CheckAndSetKey( dialog.UserName, dialog.Key ) )
                    {
                        MessageBox.Show( "License Key Accepted.\n" +
                            "Thank you for registering this copy of MPMileage.",
                            "MPMileage: License Key Accepted",
                            MessageBoxButtons.OK, MessageBoxIcon.Information );
                        this.buttonRegister.Visible = false;
                        this.buttonBuy.Visible = false;
                    }
                    else
                    {
                        MessageBox.Show( "Invalid license key or name. Please try again.",
                            "MPMileage: Invalid License Key",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    }
                }
            }
            // Runs on every outcome, recomputing the title and buttons from the verifier.
            UpdateGUI();
        }

        private void buttonBuy_Click( object sender, EventArgs e )
        {
            // The shell opens the purchase page with the default handler.
            System.Diagnostics.Process.Start( "http://www.shop.example/buynow.shtml" );
        }

        private void buttonLoadConfig_Click( object sender, EventArgs e )
        {
            // An empty ConfigFile means no file has been loaded or saved yet.
            string filename = myPM.ConfigFile;

            using( OpenFileDialog dialog = new OpenFileDialog() )
            {
                dialog.Filter = "MPMileage Configuration Files (*.mpm)|*.mpm|All files (*.*)|*.*";
                dialog.ShowReadOnly = false;
                dialog.Multiselect = false;
                dialog.CheckFileExists = true;
                dialog.Title = "Select the MPMileage configuration file to read";
                dialog.FilterIndex = 1;
                dialog.FileName = "";
                // With a previous file, the dialog opens in its folder with its name preselected;
                // otherwise it starts in the model's default directory.
                if( filename.Length > 0 )
                {
                    dialog.InitialDirectory = Path.GetDirectoryName( filename );
                    dialog.FileName = Path.GetFileName( filename );
                }
                else
                {
                    dialog.InitialDirectory = myPM.DefaultDirectory;
                }

                if( dialog.ShowDialog() == DialogResult.OK )
                {
                    filename = dialog.FileName;

                    // Load the settings
                    IFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new ParameterModelBinder();
                    // On a failed read, the return keeps the current model and controller
                    // untouched.
                    try
                    {
                        using( Stream stream = new FileStream( filename,
                          FileMode.Open, FileAccess.Read, FileShare.Read ) )
                        {
                            myPM = (ParameterModel)formatter.Deserialize( stream );
                        }
                    }
                    catch
                    {
                        MessageBox.Show( "The specified configuration file could not be read.",
                            "MPMileage: Load Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        return;
                    }
                    // The file's own path replaces whatever path was stored inside it.
                    myPM.ConfigFile = filename;

                    // Reset our controller
                    myController = new Controller( myPM );

                    // Set up the thread count limits. See Load event handler above.
                    int MaxThreads = System.Environment.ProcessorCount;
                    // Same order as MainForm_Load: range first, then the clamped Value.
                    this.numericUpDownThreads.Minimum = 1;
                    this.numericUpDownThreads.Maximum = MaxThreads;
                    if( MaxThreads < myPM.NumberOfThreads )
                    {
                        myPM.NumberOfThreads = MaxThreads;
                    }
                    this.numericUpDownThreads.Value = myPM.NumberOfThreads;

                    // These only raise SelectedIndexChanged when the index actually changes, which
                    // is why the status reset and refresh below are explicit.
                    this.comboBoxRouteType.SelectedIndex = (int)myPM.RouteType;
                    this.comboBoxDistUnits.SelectedIndex = (int)myPM.DistanceUnits;
                    this.comboBoxTimeUnits.SelectedIndex = (int)myPM.TimeUnits;

                    // Open the database right away
                    myController.DataManager.AttemptToOpenEverything();

                    ResetStatusLabels();
                    UpdateGUI();
                }
            }
        }

        private void buttonSaveConfig_Click( object sender, EventArgs e )
        {
            // The dialog suggests the last loaded or saved path.
            string filename = myPM.ConfigFile;

            using( SaveFileDialog dialog = new SaveFileDialog() )
            {
                dialog.Filter = "MPMileage Configuration Files (*.mpm)|*.mpm|All files (*.*)|*.*";
                dialog.CheckFileExists = false;
                dialog.CheckPathExists = true;
                dialog.Title = "Select the name of the MPMileage configuration file to write";
                dialog.FilterIndex = 1;
                dialog.FileName = filename;

                if( dialog.ShowDialog() == DialogResult.OK )
                {
                    filename = dialog.FileName;
                    // Set before serializing, so the saved file carries its own path.
                    myPM.ConfigFile = dialog.FileName;

                    // Save the settings
                    IFormatter formatter = new BinaryFormatter();
                    // FileMode.Create truncates an existing file; SaveFileDialog asks before
                    // overwriting by default.
                    Stream stream = new FileStream( filename,
                      FileMode.Create, FileAccess.Write, FileShare.None );
                    formatter.Serialize( stream, myPM );
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Start or stop processing, if that is allowed at this time.
        /// </summary>
        private void buttonStartStop_Click( object sender, EventArgs e )
        {
            // The same button starts or stops, depending on the processing flag.
            if( _bProcessing )
            {
                // If we are processing, make an attempt to quit
                if( DialogResult.Yes ==
                    MessageBox.Show( "Are you sure that you want to stop processing?\n" +
                        "You can only restart processing from the beginning.",
                        "MPMileage: Stop Processing?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question ) )
                {
                    // Stop rapidly updating the Labels and gauge.
                    myTimer.Stop();

                    lblStatus.Text = "Processing is stopping...";
                    lblStatus2.Text = "";
                    lblStatus3.Text = "";

                    // myTimer stopped, but just in case, refresh status labels by hand.
                    lblStatus.Refresh();
                    lblStatus2.Refresh();
                    lblStatus3.Refresh();

                    // The controller is asked to stop, and the button is disabled so it cannot be
                    // clicked again during the wait.
                    myController.StopProcessing();
                    buttonStartStop.Enabled = false;
                    buttonStartStop.Text = "Start";

                    // Wait for the background thread to stop.
                    myController.WaitUntilThreadHasStopped();

                    lblStatus.Text = "Processing was halted by the user.";

                    // Cleared only after the worker has stopped; UpdateGUI then unlocks the
                    // settings.
                    _bProcessing = false;

                    UpdateGUI();
                }
            }
            else
            {
                // We just started processing.
                // Change the text in the "Start" button to "Stop".
                buttonStartStop.Text = "Stop";
                // Set before UpdateGUI so the settings lock. Start/Stop stays enabled through the
                // !ok term.
                _bProcessing = true;
                progressBar1.Value = 0;
                progressBar1.Minimum = 0;
                progressBar1.Maximum = 100;
                UpdateGUI();

                // Start processing databases.
                myController.StartProcessing();
                // The start time is taken after launch and feeds the rate figure in myTimer_Tick.
                myTimer.Start();
                this._dtStartTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Update the main status GroupBox on each tick of the timer.
        /// </summary>
        private void myTimer_Tick( object sender, EventArgs e )
        {
            // The controller is polled every 500 ms; its finishing state is read here, not pushed
            // to the form.
            if( myController.Finished )
            {
                myTimer.Stop();
                buttonStartStop.Text = "Start";

                // An error takes priority over a user stop, and either one over success.
                if( myController.Error )
                {
                    lblStatus.Text = "An error occurred.";
                }
                else if( myController.StoppedByUser )
                {
                    lblStatus.Text = "Processing was halted by the user.";
                }
                else
                {
                    lblStatus.Text = "Processing has completed successfully.";
                }

                lblStatus2.Text = "";
                lblStatus3.Text = "";

                // Value is first kept within the old Maximum, then Maximum becomes the true total,
                // then Value is clamped to it. Example: 950 rows done of 1000 leaves the gauge at
                // 950/1000.
                progressBar1.Value = Math.Min( myController.RowsCompleted, progressBar1.Maximum );
                progressBar1.Maximum = myController.TotalDataRows;
                progressBar1.Value = Math.Min( myController.RowsCompleted, myController.TotalDataRows );

                _bProcessing = false;

                // Refresh our database format stuff
                myController.DataManager.AttemptToOpenEverything();

                UpdateGUI();
            }
            else
            {
                // Update our percent and count...
                // If this is a link file, the max percentage is not known
                // until the first time the progress bar is drawn.

                // MyController.TotalDataRows may be updated
                // after we get RowsCompleted, so recalibrate the gauge...
                progressBar1.Maximum = Math.Max( myController.TotalDataRows, myController.RowsCompleted );
                progressBar1.Value = Math.Min( myController.RowsCompleted, myController.TotalDataRows );

                // Zero completed rows gives 0 without dividing. Example: 250 of 1000 gives 0.25,
                // shown with two decimals as 25.00 percent.
                double dRP = ( myController.RowsCompleted == 0 ) ? 0.0 :
                    (double)myController.RowsCompleted / (double)myController.TotalDataRows;
                lblStatus.Text = "Rows Processed: " + myController.RowsCompleted.ToString() +
                    " of " + myController.TotalDataRows.ToString() + "     (" + dRP.ToString( "P2" ) + " processed)";

                lblStatus2.Text = "( " + myController.RowsSkipped.ToString() + " skipped )";

                // The rate appears only after one full second, so small elapsed times do not
                // inflate it. Example: 300 rows in 2.0 seconds shows 150.0 rows/second.
                double dTime = ( DateTime.Now - this._dtStartTime ).TotalSeconds;
                if( dTime > 1.0 ) // Once we have one full second...
                {
                    double RowsPerSecond = myController.RowsCompleted / dTime;
                    lblStatus3.Text = "Processing Rate: " + RowsPerSecond.ToString( "F1" ) + " rows/second";
                }
            }
        }

        #endregion

        /// <summary>
        /// DataForm receives both the model and the data manager. The refresh afterwards updates
        /// the description and Start readiness.
        /// </summary>
        private void buttonDatabase_Click( object sender, EventArgs e )
        {

            // Set the database options and locations
            using( DataForm dialog = new DataForm( myPM, myController.DataManager ) )
            {
                dialog.ShowDialog();
                ResetStatusLabels();
                UpdateGUI();
            }
        }

        /// <summary>
        /// Repeats the stop sequence from buttonStartStop_Click without asking for confirmation.
        /// The close is never cancelled, so the form closes once the worker has stopped.
        /// </summary>
        private void MainForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            // If we are trying to close and we are processing,
            // force an abort.

            if( _bProcessing )
            {
                // Stop rapidly updating the Labels and gauge.
                myTimer.Stop();

                lblStatus.Text = "Processing is stopping...";
                lblStatus2.Text = "";
                lblStatus3.Text = "";

                // myTimer stopped, but just in case, refresh status labels by hand.
                lblStatus.Refresh();
                lblStatus2.Refresh();
                lblStatus3.Refresh();

                // Signals the worker; the wait below holds the close until the background thread
                // ends.
                myController.StopProcessing();
                buttonStartStop.Enabled = false;
                buttonStartStop.Text = "Start";

                // Wait for the background thread to stop.
                myController.WaitUntilThreadHasStopped();

                lblStatus.Text = "Processing was halted by the user.";

                // No UpdateGUI here because the form is about to close.
                _bProcessing = false;
            }
        }
    }
}
