namespace CEExtractor {
    partial class Form1 {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.T1 = new System.Windows.Forms.TextBox();
            this.T2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.T1.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.T1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.T1.CausesValidation = false;
            this.T1.Font = new System.Drawing.Font("Verdana", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.T1.ForeColor = System.Drawing.Color.White;
            this.T1.Location = new System.Drawing.Point(0, 0);
            this.T1.Margin = new System.Windows.Forms.Padding(0);
            this.T1.MaxLength = 0;
            this.T1.Multiline = true;
            this.T1.Name = "T1";
            this.T1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.T1.Size = new System.Drawing.Size(1018, 350);
            this.T1.TabIndex = 0;
            this.T1.WordWrap = false;
            this.T1.DoubleClick += new System.EventHandler(this.T1_DoubleClick);
            this.T2.BackColor = System.Drawing.Color.FromArgb(255, 192, 255);
            this.T2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.T2.CausesValidation = false;
            this.T2.Font = new System.Drawing.Font("Verdana", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.T2.Location = new System.Drawing.Point(0, 356);
            this.T2.Margin = new System.Windows.Forms.Padding(0);
            this.T2.MaxLength = 0;
            this.T2.Multiline = true;
            this.T2.Name = "T2";
            this.T2.ReadOnly = true;
            this.T2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.T2.Size = new System.Drawing.Size(1018, 350);
            this.T2.TabIndex = 1;
            this.T2.WordWrap = false;
            this.T2.DoubleClick += new System.EventHandler(this.T2_DoubleClick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(1018, 710);
            this.Controls.Add(this.T2);
            this.Controls.Add(this.T1);
            this.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox T1;
        private System.Windows.Forms.TextBox T2;
    }
}
