/*
 * Shows controller and laser fault bits as indicator lights in a tool window that sits at a saved
 * offset from the main form. The owner creates it with an optional callback and then calls
 * UpdateFaults with a fault word. The form shows itself, enables the matching fault group and sets
 * each light from its flag. A user's close only hides the form, so the same instance and its light
 * states are reused. Each visibility change, and a real close, is reported through the callback as
 * a FaultsFormState.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ConnectionLibrary;

namespace BravaTor
{
    public partial class FaultsForm : Form
    {

        /// <summary>
        /// Values passed to the callback: Show and Hide follow the Visible property, and Close is
        /// sent once the form has really closed.
        /// </summary>
        public enum FaultsFormState
        {
            Show,
            Hide,
            Close
        }

        public delegate void FaultsFormStateChanging(FaultsFormState state);

        /// <summary>
        /// Stays null when the one-argument constructor is used; both call sites check for null
        /// before invoking it.
        /// </summary>
        private FaultsFormStateChanging ChangingCallback = null;
        /// <summary>
        /// The form that the stored offset is measured from, both when restoring it in Load and
        /// when saving it in FormClosing.
        /// </summary>
        private Form MainForm = null;

        public FaultsForm(Form parent)
            : this(parent, null)
        {}

        public FaultsForm(Form parent, FaultsFormStateChanging callback)
        {
            InitializeComponent();

            ChangingCallback = callback;
            MainForm = parent;
        }

        /// <summary>
        /// Runs before the form is first displayed, so all three groups start disabled until
        /// UpdateFaults reports a fault for them.
        /// </summary>
        private void FaultsForm_Load(object sender, EventArgs e)
        {

            ConnectionUtilityLibrary.FormHelper.LoadOffset(this,
                                                           MainForm,
                                                           Properties.Settings.Default.FaultsFormOffset);
            controllerFaultsGroup.Enabled = false;
            laserFaultsGroup.Enabled = false;

            laserTempFaultsGroup.Enabled = false;
        }

        private void FaultsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.FaultsFormOffset = ConnectionUtilityLibrary.FormHelper.SaveOffset(this, MainForm);

            // A user's close is cancelled so the form and its light states survive and can be
            // shown again; any other close (application exit, owner closing) goes ahead. The
            // offset is saved on every close attempt.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Fires for Show(), Hide() and the Hide in FormClosing, so the owner sees a user's close
        /// as Hide rather than Close.
        /// </summary>
        private void FaultsForm_VisibleChanged(object sender, EventArgs e)
        {
            if (null != ChangingCallback)
                ChangingCallback(this.Visible ? FaultsFormState.Show : FaultsFormState.Hide);
        }

        private void FaultsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (null != ChangingCallback)
                ChangingCallback(FaultsFormState.Close);
        }

        public void UpdateFaults(uint faults)
        {
            // Showing has to come first: on the first Show the Load handler disables every group,
            // which would undo any group enabled before this point.
            if (!this.Visible)
                Show();

            // A word with SystemFault set updates only the two controller lights. Any other word
            // updates only the laser and temperature lights, so the lights of the branch not taken
            // keep their previous state.
            if(faults.FlagsSet(ConnectionLibrary.SystemFaultCodes.SystemFault))
            {
                controllerFaultsGroup.Enabled = true;

                ctrlrBootFaultLight.Illuminated = faults.FlagsSet(ConnectionLibrary.SystemFaultCodes.BootFault);
                ctrlrBuffFaultLight.Illuminated = faults.FlagsSet(ConnectionLibrary.SystemFaultCodes.BufferOverflow);
            }
            else
            {
                // The |= keeps the group enabled once a fault has enabled it; nothing in this form
                // disables it again after Load.
                laserFaultsGroup.Enabled |= faults.FlagsSet(ConnectionLibrary.SystemFaultCodes.LockFault,
                                                            ConnectionLibrary.SystemFaultCodes.I2cFault,
                                                            ConnectionLibrary.SystemFaultCodes.AmpsFault,
                                                            ConnectionLibrary.SystemFaultCodes.DeviceBootFault,
                                                            ConnectionLibrary.SystemFaultCodes.BufferOverflow);

                laserI2CFaultLight.Illuminated = faults.FlagsSet(ConnectionLibrary.SystemFaultCodes.I2cFault);
                laserLockFaultLight.Illuminated = faults.FlagsSet(ConnectionLibrary.SystemFaultCodes.LockFault);
                laserCurrentFaultLight.Illuminated = faults.FlagsSet(ConnectionLibrary.SystemFaultCodes.AmpsFault);
                laserBuffFaultLight.Illuminated = faults.FlagsSet(ConnectionLibrary.SystemFaultCodes.BufferOverflow);
                laserBootFaultLight.Illuminated = faults.FlagsSet(ConnectionLibrary.SystemFaultCodes.DeviceBootFault);

                laserTempFaultsGroup.Enabled |= faults.FlagsSet(ConnectionLibrary.SystemFaultCodes.DiodeTempFault,
                                                                ConnectionLibrary.SystemFaultCodes.CpuTempFault,
                                                                ConnectionLibrary.SystemFaultCodes.BaseTempFault);

                laserCpuTempLight.Illuminated = faults.FlagsSet(ConnectionLibrary.SystemFaultCodes.CpuTempFault);
                laserDiodeTempLight.Illuminated = faults.FlagsSet(ConnectionLibrary.SystemFaultCodes.DiodeTempFault);
                laserBaseTempLight.Illuminated = faults.FlagsSet(ConnectionLibrary.SystemFaultCodes.BaseTempFault);
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing; imageList1 was created with that
        /// container, so it is released along with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three group boxes and ten lights, all of which share imageList1 and its two
        /// keyed images. The four form event handlers are attached at the end, between
        /// SuspendLayout and ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaultsForm));
            this.controllerFaultsGroup = new System.Windows.Forms.GroupBox();
            this.ctrlrBootFaultLight = new TalreMex.IndicatorLight();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.laserFaultsGroup = new System.Windows.Forms.GroupBox();
            this.ctrlrBuffFaultLight = new TalreMex.IndicatorLight();
            this.laserBootFaultLight = new TalreMex.IndicatorLight();
            this.laserBuffFaultLight = new TalreMex.IndicatorLight();
            this.laserCurrentFaultLight = new TalreMex.IndicatorLight();
            this.laserLockFaultLight = new TalreMex.IndicatorLight();
            this.laserCpuTempLight = new TalreMex.IndicatorLight();
            this.laserDiodeTempLight = new TalreMex.IndicatorLight();
            this.laserTempFaultsGroup = new System.Windows.Forms.GroupBox();
            this.laserBaseTempLight = new TalreMex.IndicatorLight();
            this.laserI2CFaultLight = new TalreMex.IndicatorLight();
            this.controllerFaultsGroup.SuspendLayout();
            this.laserFaultsGroup.SuspendLayout();
            this.laserTempFaultsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // controllerFaultsGroup
            // 
            this.controllerFaultsGroup.Controls.Add(this.ctrlrBuffFaultLight);
            this.controllerFaultsGroup.Controls.Add(this.ctrlrBootFaultLight);
            this.controllerFaultsGroup.Location = new System.Drawing.Point(12, 11);
            this.controllerFaultsGroup.Name = "controllerFaultsGroup";
            this.controllerFaultsGroup.Size = new System.Drawing.Size(97, 64);
            this.controllerFaultsGroup.TabIndex = 0;
            this.controllerFaultsGroup.TabStop = false;
            this.controllerFaultsGroup.Text = "Controller Faults";
            // 
            // ctrlrBootFaultLight
            // 
            this.ctrlrBootFaultLight.AutoCheck = false;
            this.ctrlrBootFaultLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlrBootFaultLight.Images = this.imageList1;
            this.ctrlrBootFaultLight.Location = new System.Drawing.Point(15, 19);
            this.ctrlrBootFaultLight.Name = "ctrlrBootFaultLight";
            this.ctrlrBootFaultLight.Size = new System.Drawing.Size(35, 31);
            this.ctrlrBootFaultLight.TabIndex = 0;
            this.ctrlrBootFaultLight.Text = "Boot";
            this.ctrlrBootFaultLight.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Next;
            this.ctrlrBootFaultLight.Value = 0;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "LightRedOff.bmp");
            this.imageList1.Images.SetKeyName(1, "LightRedOn.bmp");
            // 
            // laserFaultsGroup
            // 
            this.laserFaultsGroup.Controls.Add(this.laserI2CFaultLight);
            this.laserFaultsGroup.Controls.Add(this.laserLockFaultLight);
            this.laserFaultsGroup.Controls.Add(this.laserCurrentFaultLight);
            this.laserFaultsGroup.Controls.Add(this.laserBuffFaultLight);
            this.laserFaultsGroup.Controls.Add(this.laserBootFaultLight);
            this.laserFaultsGroup.Location = new System.Drawing.Point(115, 11);
            this.laserFaultsGroup.Name = "laserFaultsGroup";
            this.laserFaultsGroup.Size = new System.Drawing.Size(185, 64);
            this.laserFaultsGroup.TabIndex = 1;
            this.laserFaultsGroup.TabStop = false;
            this.laserFaultsGroup.Text = "Laser Faults";
            // 
            // ctrlrBuffFaultLight
            // 
            this.ctrlrBuffFaultLight.AutoCheck = false;
            this.ctrlrBuffFaultLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlrBuffFaultLight.Images = this.imageList1;
            this.ctrlrBuffFaultLight.Location = new System.Drawing.Point(46, 19);
            this.ctrlrBuffFaultLight.Name = "ctrlrBuffFaultLight";
            this.ctrlrBuffFaultLight.Size = new System.Drawing.Size(35, 31);
            this.ctrlrBuffFaultLight.TabIndex = 1;
            this.ctrlrBuffFaultLight.Text = "Buff";
            this.ctrlrBuffFaultLight.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Next;
            this.ctrlrBuffFaultLight.Value = 0;
            // 
            // laserBootFaultLight
            // 
            this.laserBootFaultLight.AutoCheck = false;
            this.laserBootFaultLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laserBootFaultLight.Images = this.imageList1;
            this.laserBootFaultLight.Location = new System.Drawing.Point(6, 19);
            this.laserBootFaultLight.Name = "laserBootFaultLight";
            this.laserBootFaultLight.Size = new System.Drawing.Size(39, 31);
            this.laserBootFaultLight.TabIndex = 2;
            this.laserBootFaultLight.Text = "Boot";
            this.laserBootFaultLight.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Next;
            this.laserBootFaultLight.Value = 0;
            // 
            // laserBuffFaultLight
            // 
            this.laserBuffFaultLight.AutoCheck = false;
            this.laserBuffFaultLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laserBuffFaultLight.Images = this.imageList1;
            this.laserBuffFaultLight.Location = new System.Drawing.Point(41, 19);
            this.laserBuffFaultLight.Name = "laserBuffFaultLight";
            this.laserBuffFaultLight.Size = new System.Drawing.Size(39, 31);
            this.laserBuffFaultLight.TabIndex = 3;
            this.laserBuffFaultLight.Text = "Buff";
            this.laserBuffFaultLight.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Next;
            this.laserBuffFaultLight.Value = 0;
            // 
            // laserCurrentFaultLight
            // 
            this.laserCurrentFaultLight.AutoCheck = false;
            this.laserCurrentFaultLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laserCurrentFaultLight.Images = this.imageList1;
            this.laserCurrentFaultLight.Location = new System.Drawing.Point(107, 19);
            this.laserCurrentFaultLight.Name = "laserCurrentFaultLight";
            this.laserCurrentFaultLight.Size = new System.Drawing.Size(39, 31);
            this.laserCurrentFaultLight.TabIndex = 4;
            this.laserCurrentFaultLight.Text = "Amps";
            this.laserCurrentFaultLight.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Next;
            this.laserCurrentFaultLight.Value = 0;
            // 
            // laserLockFaultLight
            // 
            this.laserLockFaultLight.AutoCheck = false;
            this.laserLockFaultLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laserLockFaultLight.Images = this.imageList1;
            this.laserLockFaultLight.Location = new System.Drawing.Point(142, 19);
            this.laserLockFaultLight.Name = "laserLockFaultLight";
            this.laserLockFaultLight.Size = new System.Drawing.Size(35, 31);
            this.laserLockFaultLight.TabIndex = 6;
            this.laserLockFaultLight.Text = "Lock";
            this.laserLockFaultLight.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Next;
            this.laserLockFaultLight.Value = 0;
            // 
            // laserCpuTempLight
            // 
            this.laserCpuTempLight.AutoCheck = false;
            this.laserCpuTempLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laserCpuTempLight.Images = this.imageList1;
            this.laserCpuTempLight.Location = new System.Drawing.Point(14, 19);
            this.laserCpuTempLight.Name = "laserCpuTempLight";
            this.laserCpuTempLight.Size = new System.Drawing.Size(35, 31);
            this.laserCpuTempLight.TabIndex = 7;
            this.laserCpuTempLight.Text = "CPU";
            this.laserCpuTempLight.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Next;
            this.laserCpuTempLight.Value = 0;
            // 
            // laserDiodeTempLight
            // 
            this.laserDiodeTempLight.AutoCheck = false;
            this.laserDiodeTempLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laserDiodeTempLight.Images = this.imageList1;
            this.laserDiodeTempLight.Location = new System.Drawing.Point(51, 19);
            this.laserDiodeTempLight.Name = "laserDiodeTempLight";
            this.laserDiodeTempLight.Size = new System.Drawing.Size(35, 31);
            this.laserDiodeTempLight.TabIndex = 8;
            this.laserDiodeTempLight.Text = "Diode";
            this.laserDiodeTempLight.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Next;
            this.laserDiodeTempLight.Value = 0;
            // 
            // laserTempFaultsGroup
            // 
            this.laserTempFaultsGroup.Controls.Add(this.laserBaseTempLight);
            this.laserTempFaultsGroup.Controls.Add(this.laserDiodeTempLight);
            this.laserTempFaultsGroup.Controls.Add(this.laserCpuTempLight);
            this.laserTempFaultsGroup.Location = new System.Drawing.Point(306, 10);
            this.laserTempFaultsGroup.Name = "laserTempFaultsGroup";
            this.laserTempFaultsGroup.Size = new System.Drawing.Size(142, 65);
            this.laserTempFaultsGroup.TabIndex = 2;
            this.laserTempFaultsGroup.TabStop = false;
            this.laserTempFaultsGroup.Text = "Laser Temperature Faults";
            // 
            // laserBaseTempLight
            // 
            this.laserBaseTempLight.AutoCheck = false;
            this.laserBaseTempLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laserBaseTempLight.Images = this.imageList1;
            this.laserBaseTempLight.Location = new System.Drawing.Point(88, 19);
            this.laserBaseTempLight.Name = "laserBaseTempLight";
            this.laserBaseTempLight.Size = new System.Drawing.Size(35, 31);
            this.laserBaseTempLight.TabIndex = 9;
            this.laserBaseTempLight.Text = "Base";
            this.laserBaseTempLight.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Next;
            this.laserBaseTempLight.Value = 0;
            // 
            // laserI2CFaultLight
            // 
            this.laserI2CFaultLight.AutoCheck = false;
            this.laserI2CFaultLight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laserI2CFaultLight.Images = this.imageList1;
            this.laserI2CFaultLight.Location = new System.Drawing.Point(76, 19);
            this.laserI2CFaultLight.Name = "laserI2CFaultLight";
            this.laserI2CFaultLight.Size = new System.Drawing.Size(35, 31);
            this.laserI2CFaultLight.TabIndex = 7;
            this.laserI2CFaultLight.Text = "I2C";
            this.laserI2CFaultLight.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.Next;
            this.laserI2CFaultLight.Value = 0;
            // 
            // FaultsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 91);
            this.Controls.Add(this.laserTempFaultsGroup);
            this.Controls.Add(this.laserFaultsGroup);
            this.Controls.Add(this.controllerFaultsGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FaultsForm";
            this.Text = "Faults";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FaultsForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FaultsForm_FormClosed);
            this.Load += new System.EventHandler(this.FaultsForm_Load);
            this.VisibleChanged += new System.EventHandler(this.FaultsForm_VisibleChanged);
            this.controllerFaultsGroup.ResumeLayout(false);
            this.laserFaultsGroup.ResumeLayout(false);
            this.laserTempFaultsGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox controllerFaultsGroup;
        private TalreMex.IndicatorLight ctrlrBootFaultLight;
        private System.Windows.Forms.GroupBox laserFaultsGroup;
        private System.Windows.Forms.ImageList imageList1;
        private TalreMex.IndicatorLight ctrlrBuffFaultLight;
        private TalreMex.IndicatorLight laserI2CFaultLight;
        private TalreMex.IndicatorLight laserLockFaultLight;
        private TalreMex.IndicatorLight laserCurrentFaultLight;
        private TalreMex.IndicatorLight laserBuffFaultLight;
        private TalreMex.IndicatorLight laserBootFaultLight;
        private TalreMex.IndicatorLight laserCpuTempLight;
        private TalreMex.IndicatorLight laserDiodeTempLight;
        private System.Windows.Forms.GroupBox laserTempFaultsGroup;
        private TalreMex.IndicatorLight laserBaseTempLight;
    }
}
