namespace PSTMerge
{
    partial class ComparePst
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgViewForComparePst = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgViewForComparePst)).BeginInit();
            this.SuspendLayout();
            // 
            // dgViewForComparePst
            // 
            this.dgViewForComparePst.AllowUserToAddRows = false;
            this.dgViewForComparePst.AllowUserToDeleteRows = false;
            this.dgViewForComparePst.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgViewForComparePst.Location = new System.Drawing.Point(8, 8);
            this.dgViewForComparePst.Name = "dgViewForComparePst";
            this.dgViewForComparePst.ReadOnly = true;
            this.dgViewForComparePst.Size = new System.Drawing.Size(684, 400);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(617, 416);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ComparePst
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.Controls.Add(this.dgViewForComparePst);
            this.Controls.Add(this.btnClose);
            this.Name = "ComparePst";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Compare PST files";
            ((System.ComponentModel.ISupportInitialize)(this.dgViewForComparePst)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.DataGridView dgViewForComparePst;
        private System.Windows.Forms.Button btnClose;
    }
}
