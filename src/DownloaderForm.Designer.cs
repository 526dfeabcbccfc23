namespace Launcher
{
    partial class DownloaderForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bgImageList = new System.Windows.Forms.ImageList(this.components);
            this.gameTitle = new System.Windows.Forms.Label();
            this.btnDownload = new System.Windows.Forms.Button();
            this.gameGenre = new System.Windows.Forms.Label();
            this.gameDesc = new System.Windows.Forms.Label();
            this.progressDownload = new System.Windows.Forms.ProgressBar();
            this.lblFiles = new System.Windows.Forms.Label();
            this.lblPercentage = new System.Windows.Forms.Label();
            this.iconImageList = new System.Windows.Forms.ImageList(this.components);
            this.gameIconBox = new System.Windows.Forms.PictureBox();
            this.lblNetSpeed = new System.Windows.Forms.Label();
            this.progressDownloadTotal = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.gameIconBox)).BeginInit();
            this.SuspendLayout();
            // 
            // bgImageList
            // 
            this.bgImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.bgImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.bgImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // gameTitle
            // 
            this.gameTitle.AutoSize = true;
            this.gameTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.gameTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gameTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gameTitle.Location = new System.Drawing.Point(180, 16);
            this.gameTitle.MaximumSize = new System.Drawing.Size(510, 40);
            this.gameTitle.MinimumSize = new System.Drawing.Size(36, 40);
            this.gameTitle.Name = "gameTitle";
            this.gameTitle.Padding = new System.Windows.Forms.Padding(38, 3, 4, 3);
            this.gameTitle.Size = new System.Drawing.Size(193, 40);
            this.gameTitle.TabIndex = 1;
            this.gameTitle.Text = "Title";
            this.gameTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDownload
            // 
            this.btnDownload.AutoSize = true;
            this.btnDownload.BackColor = System.Drawing.Color.Green;
            this.btnDownload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDownload.FlatAppearance.BorderSize = 0;
            this.btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDownload.ForeColor = System.Drawing.Color.White;
            this.btnDownload.Location = new System.Drawing.Point(180, 240);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(120, 30);
            this.btnDownload.TabIndex = 2;
            this.btnDownload.Text = "Start Download";
            this.btnDownload.UseVisualStyleBackColor = false;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // gameGenre
            // 
            this.gameGenre.AutoSize = true;
            this.gameGenre.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.gameGenre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gameGenre.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.gameGenre.Location = new System.Drawing.Point(180, 62);
            this.gameGenre.MaximumSize = new System.Drawing.Size(510, 20);
            this.gameGenre.MinimumSize = new System.Drawing.Size(36, 20);
            this.gameGenre.Name = "gameGenre";
            this.gameGenre.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gameGenre.Size = new System.Drawing.Size(93, 20);
            this.gameGenre.TabIndex = 3;
            this.gameGenre.Text = "Genre";
            this.gameGenre.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gameDesc
            // 
            this.gameDesc.AutoSize = true;
            this.gameDesc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.gameDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gameDesc.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.gameDesc.Location = new System.Drawing.Point(180, 110);
            this.gameDesc.MaximumSize = new System.Drawing.Size(510, 106);
            this.gameDesc.MinimumSize = new System.Drawing.Size(36, 20);
            this.gameDesc.Name = "gameDesc";
            this.gameDesc.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gameDesc.Size = new System.Drawing.Size(169, 65);
            this.gameDesc.TabIndex = 4;
            this.gameDesc.Text = "Descriptions";
            // 
            // progressDownload
            // 
            this.progressDownload.ForeColor = System.Drawing.Color.Green;
            this.progressDownload.Location = new System.Drawing.Point(180, 278);
            this.progressDownload.Name = "progressDownload";
            this.progressDownload.Size = new System.Drawing.Size(500, 5);
            this.progressDownload.TabIndex = 5;
            this.progressDownload.Visible = false;
            // 
            // progressDownloadTotal
            // 
            this.progressDownloadTotal.ForeColor = System.Drawing.Color.Green;
            this.progressDownloadTotal.Location = new System.Drawing.Point(180, 290);
            this.progressDownloadTotal.Name = "progressDownloadTotal";
            this.progressDownloadTotal.Size = new System.Drawing.Size(500, 5);
            this.progressDownloadTotal.TabIndex = 6;
            this.progressDownloadTotal.Visible = false;
            // 
            // lblFiles
            // 
            this.lblFiles.AutoSize = true;
            this.lblFiles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFiles.ForeColor = System.Drawing.Color.Chocolate;
            this.lblFiles.Location = new System.Drawing.Point(302, 240);
            this.lblFiles.Name = "lblFiles";
            this.lblFiles.MinimumSize = new System.Drawing.Size(0, 30);
            this.lblFiles.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblFiles.Size = new System.Drawing.Size(59, 30);
            this.lblFiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFiles.TabIndex = 7;
            this.lblFiles.Text = "0 / 0";
            this.lblFiles.Visible = false;
            // 
            // lblPercentage
            // 
            this.lblPercentage.AutoSize = false;
            this.lblPercentage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPercentage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblPercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPercentage.ForeColor = System.Drawing.Color.White;
            this.lblPercentage.Location = new System.Drawing.Point(430, 300);
            this.lblPercentage.Name = "lblPercentage";
            this.lblPercentage.Size = new System.Drawing.Size(250, 12);
            this.lblPercentage.TabIndex = 8;
            this.lblPercentage.Text = "0 %";
            this.lblPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPercentage.Visible = false;
            // 
            // iconImageList
            // 
            this.iconImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iconImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.iconImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // gameIconBox
            // 
            this.gameIconBox.Location = new System.Drawing.Point(184, 20);
            this.gameIconBox.Name = "gameIconBox";
            this.gameIconBox.Size = new System.Drawing.Size(32, 32);
            this.gameIconBox.TabIndex = 9;
            this.gameIconBox.TabStop = false;
            // 
            // lblNetSpeed
            // 
            this.lblNetSpeed.AutoSize = false;
            this.lblNetSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lblNetSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblNetSpeed.ForeColor = System.Drawing.Color.LightGray;
            this.lblNetSpeed.Location = new System.Drawing.Point(180, 300);
            this.lblNetSpeed.Name = "lblNetSpeed";
            this.lblNetSpeed.Size = new System.Drawing.Size(250, 12);
            this.lblNetSpeed.TabIndex = 10;
            this.lblNetSpeed.TabStop = false;
            this.lblNetSpeed.Visible = false;
            // 
            // Downloader
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(720, 320);
            this.Controls.Add(this.lblNetSpeed);
            this.Controls.Add(this.gameIconBox);
            this.Controls.Add(this.lblPercentage);
            this.Controls.Add(this.lblFiles);
            this.Controls.Add(this.progressDownloadTotal);
            this.Controls.Add(this.progressDownload);
            this.Controls.Add(this.gameDesc);
            this.Controls.Add(this.gameGenre);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.gameTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(720, 320);
            this.Name = "Downloader";
            this.Icon = Downloader.Properties.Resources.icon;
            this.ShowIcon = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SolsaNor Games Downloader";
            this.Load += new System.EventHandler(this.DownloaderForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gameIconBox)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
		
		public System.Windows.Forms.Label[] labelGame;
        private System.Windows.Forms.Label gameTitle;
        private System.Windows.Forms.ImageList bgImageList;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Label gameGenre;
        private System.Windows.Forms.Label gameDesc;
        private System.Windows.Forms.ProgressBar progressDownload;
        private System.Windows.Forms.Label lblFiles;
        private System.Windows.Forms.Label lblPercentage;
        private System.Windows.Forms.ImageList iconImageList;
        private System.Windows.Forms.PictureBox gameIconBox;
        private System.Windows.Forms.Label lblNetSpeed;
        private System.Windows.Forms.ProgressBar progressDownloadTotal;
    }
}
