namespace BMDS20
{
    partial class CustomMessageBox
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
            this.msgLbl = new System.Windows.Forms.Label();
            this.openChkBox = new System.Windows.Forms.CheckBox();
            this.okBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // msgLbl
            // 
            this.msgLbl.Location = new System.Drawing.Point(12, 12);
            this.msgLbl.Name = "msgLbl";
            this.msgLbl.Size = new System.Drawing.Size(400, 60);
            this.msgLbl.TabIndex = 0;
            // 
            // openChkBox
            // 
            this.openChkBox.AutoSize = true;
            this.openChkBox.Location = new System.Drawing.Point(15, 80);
            this.openChkBox.Name = "openChkBox";
            this.openChkBox.TabIndex = 1;
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(337, 105);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 2;
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // CustomMessageBox
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 140);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.openChkBox);
            this.Controls.Add(this.msgLbl);
            this.Name = "CustomMessageBox";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label msgLbl;
        private System.Windows.Forms.CheckBox openChkBox;
        private System.Windows.Forms.Button okBtn;
    }
}
