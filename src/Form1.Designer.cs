namespace RemoteAssignment
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxTest = new System.Windows.Forms.CheckBox();
            this.buttonDetect = new System.Windows.Forms.Button();
            this.checkBoxStart = new System.Windows.Forms.CheckBox();
            this.textBoxSessionID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxRemoteNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxAutoIncrement = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxTest);
            this.groupBox1.Controls.Add(this.buttonDetect);
            this.groupBox1.Controls.Add(this.checkBoxStart);
            this.groupBox1.Controls.Add(this.textBoxSessionID);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxRemoteNumber);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.checkBoxAutoIncrement);
            this.groupBox1.Location = new System.Drawing.Point(13, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(267, 182);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            // 
            // checkBoxTest
            // 
            this.checkBoxTest.Location = new System.Drawing.Point(9, 129);
            this.checkBoxTest.Name = "checkBoxTest";
            this.checkBoxTest.Size = new System.Drawing.Size(229, 47);
            this.checkBoxTest.TabIndex = 7;
            this.checkBoxTest.Text = "Do Not Assign, But let remotes with stored numbers log in to verify their numbers";
            this.checkBoxTest.UseVisualStyleBackColor = true;
            // 
            // buttonDetect
            // 
            this.buttonDetect.Location = new System.Drawing.Point(193, 63);
            this.buttonDetect.Name = "buttonDetect";
            this.buttonDetect.Size = new System.Drawing.Size(60, 23);
            this.buttonDetect.TabIndex = 6;
            this.buttonDetect.Text = "Detect";
            this.buttonDetect.UseVisualStyleBackColor = true;
            this.buttonDetect.Click += new System.EventHandler(this.buttonDetect_Click);
            // 
            // checkBoxStart
            // 
            this.checkBoxStart.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxStart.Enabled = false;
            this.checkBoxStart.Location = new System.Drawing.Point(9, 89);
            this.checkBoxStart.Name = "checkBoxStart";
            this.checkBoxStart.Size = new System.Drawing.Size(252, 34);
            this.checkBoxStart.TabIndex = 5;
            this.checkBoxStart.Text = "Start";
            this.checkBoxStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxStart.UseVisualStyleBackColor = true;
            this.checkBoxStart.CheckedChanged += new System.EventHandler(this.checkBoxStart_CheckedChanged);
            // 
            // textBoxSessionID
            // 
            this.textBoxSessionID.Location = new System.Drawing.Point(87, 65);
            this.textBoxSessionID.Name = "textBoxSessionID";
            this.textBoxSessionID.Size = new System.Drawing.Size(100, 20);
            this.textBoxSessionID.TabIndex = 4;
            this.textBoxSessionID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxSessionID.TextChanged += new System.EventHandler(this.textBoxSessionID_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Session ID";
            // 
            // textBoxRemoteNumber
            // 
            this.textBoxRemoteNumber.Location = new System.Drawing.Point(166, 17);
            this.textBoxRemoteNumber.Name = "textBoxRemoteNumber";
            this.textBoxRemoteNumber.Size = new System.Drawing.Size(72, 20);
            this.textBoxRemoteNumber.TabIndex = 2;
            this.textBoxRemoteNumber.Text = "1";
            this.textBoxRemoteNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Starting Remote Number";
            // 
            // checkBoxAutoIncrement
            // 
            this.checkBoxAutoIncrement.AutoSize = true;
            this.checkBoxAutoIncrement.Location = new System.Drawing.Point(9, 43);
            this.checkBoxAutoIncrement.Name = "checkBoxAutoIncrement";
            this.checkBoxAutoIncrement.Size = new System.Drawing.Size(178, 17);
            this.checkBoxAutoIncrement.TabIndex = 0;
            this.checkBoxAutoIncrement.Text = "Auto-Increment Remote Number";
            this.checkBoxAutoIncrement.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 199);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Form1";
            this.Text = "Remote Assignment";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxStart;
        private System.Windows.Forms.TextBox textBoxSessionID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxRemoteNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxAutoIncrement;
        private System.Windows.Forms.Button buttonDetect;
        private System.Windows.Forms.CheckBox checkBoxTest;
    }
}
