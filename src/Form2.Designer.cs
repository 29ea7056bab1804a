namespace DalmeRex
{
    partial class Form2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtTotalBoxes = new System.Windows.Forms.TextBox();
            this.txtTableOffset = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnRepoint = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtTotalBoxes
            // 
            this.txtTotalBoxes.Location = new System.Drawing.Point(141, 12);
            this.txtTotalBoxes.MaxLength = 3;
            this.txtTotalBoxes.Name = "txtTotalBoxes";
            this.txtTotalBoxes.Size = new System.Drawing.Size(38, 20);
            this.txtTotalBoxes.TabIndex = 0;
            this.txtTotalBoxes.Enter += new System.EventHandler(this.txtTotalBoxes_Enter);
            this.txtTotalBoxes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumOnly_KeyPress);
            this.txtTotalBoxes.Leave += new System.EventHandler(this.txtTotalBoxes_Leave);
            // 
            // txtTableOffset
            // 
            this.txtTableOffset.Location = new System.Drawing.Point(105, 40);
            this.txtTableOffset.MaxLength = 8;
            this.txtTableOffset.Name = "txtTableOffset";
            this.txtTableOffset.Size = new System.Drawing.Size(74, 20);
            this.txtTableOffset.TabIndex = 1;
            this.txtTableOffset.Enter += new System.EventHandler(this.txtTableOffset_Enter);
            this.txtTableOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HexOnly_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(87, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "NewTableOffset:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(123, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "DesiredNumberOfBoxes:";
            // 
            // btnRepoint
            // 
            this.btnRepoint.Location = new System.Drawing.Point(129, 66);
            this.btnRepoint.Name = "btnRepoint";
            this.btnRepoint.Size = new System.Drawing.Size(52, 23);
            this.btnRepoint.TabIndex = 2;
            this.btnRepoint.Text = "Repoint";
            this.btnRepoint.UseVisualStyleBackColor = true;
            this.btnRepoint.Click += new System.EventHandler(this.btnRepoint_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 66);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(111, 28);
            this.lblMessage.TabIndex = 20;
            this.lblMessage.Text = "How many Boxes do you need?";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(193, 98);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnRepoint);
            this.Controls.Add(this.txtTotalBoxes);
            this.Controls.Add(this.txtTableOffset);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.Text = "Repoint Table";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtTotalBoxes;
        private System.Windows.Forms.TextBox txtTableOffset;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnRepoint;
        private System.Windows.Forms.Label lblMessage;
    }
}
