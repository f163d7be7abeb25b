namespace panda_music_player
{
    partial class Form5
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form5));
            this.listView1 = new System.Windows.Forms.ListView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.選択中の動画を削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.リストToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.フォルダToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ランキングToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.履歴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.検索ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.トラックToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.一覧ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.アルバムToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.アーチストToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.年代ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.曲ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button2 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.listView1.HideSelection = false;
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Location = new System.Drawing.Point(-5, 53);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.listView1.ShowItemToolTips = true;
            this.listView1.Size = new System.Drawing.Size(793, 411);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.StateImageList = this.imageList1;
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Tile;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.選択中の動画を削除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(185, 26);
            // 
            // 選択中の動画を削除ToolStripMenuItem
            // 
            this.選択中の動画を削除ToolStripMenuItem.Name = "選択中の動画を削除ToolStripMenuItem";
            this.選択中の動画を削除ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.選択中の動画を削除ToolStripMenuItem.Text = "選択中の動画を削除";
            this.選択中の動画を削除ToolStripMenuItem.Click += new System.EventHandler(this.選択中の動画を削除ToolStripMenuItem_Click_1);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(200, 200);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(106, 2);
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(287, 45);
            this.trackBar1.TabIndex = 3;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            this.trackBar1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar1_KeyDown);
            this.trackBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseUp);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(399, 5);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(73, 19);
            this.textBox1.TabIndex = 4;
            this.textBox1.Text = "0";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(479, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "取得";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(728, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.リストToolStripMenuItem,
            this.一覧ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(788, 26);
            this.menuStrip1.TabIndex = 12;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // リストToolStripMenuItem
            // 
            this.リストToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dBToolStripMenuItem,
            this.フォルダToolStripMenuItem,
            this.ランキングToolStripMenuItem,
            this.履歴ToolStripMenuItem,
            this.検索ToolStripMenuItem,
            this.トラックToolStripMenuItem});
            this.リストToolStripMenuItem.Name = "リストToolStripMenuItem";
            this.リストToolStripMenuItem.Size = new System.Drawing.Size(56, 22);
            this.リストToolStripMenuItem.Text = "リスト";
            this.リストToolStripMenuItem.Click += new System.EventHandler(this.リストToolStripMenuItem_Click);
            // 
            // dBToolStripMenuItem
            // 
            this.dBToolStripMenuItem.Name = "dBToolStripMenuItem";
            this.dBToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.dBToolStripMenuItem.Text = "DB";
            this.dBToolStripMenuItem.Click += new System.EventHandler(this.dBToolStripMenuItem_Click);
            // 
            // フォルダToolStripMenuItem
            // 
            this.フォルダToolStripMenuItem.Name = "フォルダToolStripMenuItem";
            this.フォルダToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.フォルダToolStripMenuItem.Text = "フォルダ";
            this.フォルダToolStripMenuItem.Click += new System.EventHandler(this.フォルダToolStripMenuItem_Click);
            // 
            // ランキングToolStripMenuItem
            // 
            this.ランキングToolStripMenuItem.Name = "ランキングToolStripMenuItem";
            this.ランキングToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.ランキングToolStripMenuItem.Text = "ランキング";
            this.ランキングToolStripMenuItem.Click += new System.EventHandler(this.ランキングToolStripMenuItem_Click);
            // 
            // 履歴ToolStripMenuItem
            // 
            this.履歴ToolStripMenuItem.Name = "履歴ToolStripMenuItem";
            this.履歴ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.履歴ToolStripMenuItem.Text = "履歴";
            this.履歴ToolStripMenuItem.Click += new System.EventHandler(this.履歴ToolStripMenuItem_Click);
            // 
            // 検索ToolStripMenuItem
            // 
            this.検索ToolStripMenuItem.Name = "検索ToolStripMenuItem";
            this.検索ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.検索ToolStripMenuItem.Text = "検索";
            this.検索ToolStripMenuItem.Click += new System.EventHandler(this.検索ToolStripMenuItem_Click);
            // 
            // トラックToolStripMenuItem
            // 
            this.トラックToolStripMenuItem.Name = "トラックToolStripMenuItem";
            this.トラックToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.トラックToolStripMenuItem.Text = "トラック";
            this.トラックToolStripMenuItem.Click += new System.EventHandler(this.トラックToolStripMenuItem_Click);
            // 
            // 一覧ToolStripMenuItem
            // 
            this.一覧ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.アルバムToolStripMenuItem,
            this.アーチストToolStripMenuItem,
            this.年代ToolStripMenuItem,
            this.曲ToolStripMenuItem});
            this.一覧ToolStripMenuItem.Name = "一覧ToolStripMenuItem";
            this.一覧ToolStripMenuItem.Size = new System.Drawing.Size(44, 22);
            this.一覧ToolStripMenuItem.Text = "一覧";
            this.一覧ToolStripMenuItem.Click += new System.EventHandler(this.一覧ToolStripMenuItem_Click);
            // 
            // アルバムToolStripMenuItem
            // 
            this.アルバムToolStripMenuItem.Name = "アルバムToolStripMenuItem";
            this.アルバムToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.アルバムToolStripMenuItem.Text = "アルバム";
            this.アルバムToolStripMenuItem.Click += new System.EventHandler(this.アルバムToolStripMenuItem_Click);
            // 
            // アーチストToolStripMenuItem
            // 
            this.アーチストToolStripMenuItem.Name = "アーチストToolStripMenuItem";
            this.アーチストToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.アーチストToolStripMenuItem.Text = "アーチスト";
            this.アーチストToolStripMenuItem.Click += new System.EventHandler(this.アーチストToolStripMenuItem_Click);
            // 
            // 年代ToolStripMenuItem
            // 
            this.年代ToolStripMenuItem.Name = "年代ToolStripMenuItem";
            this.年代ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.年代ToolStripMenuItem.Text = "年";
            this.年代ToolStripMenuItem.Click += new System.EventHandler(this.年代ToolStripMenuItem_Click);
            // 
            // 曲ToolStripMenuItem
            // 
            this.曲ToolStripMenuItem.Name = "曲ToolStripMenuItem";
            this.曲ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.曲ToolStripMenuItem.Text = "曲";
            this.曲ToolStripMenuItem.Click += new System.EventHandler(this.曲ToolStripMenuItem_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(636, 5);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 14;
            this.button2.Text = "検索";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(557, 5);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(73, 19);
            this.textBox2.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(399, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "音楽ファイル総数";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(543, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 16;
            this.label2.Text = "ページ総数";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(505, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(619, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "0";
            // 
            // Form5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 456);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form5";
            this.Text = "サムネイル一覧リスト";
            this.Load += new System.EventHandler(this.Form5_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form5_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem リストToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem フォルダToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ランキングToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 履歴ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 検索ToolStripMenuItem;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 選択中の動画を削除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 一覧ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem アルバムToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem アーチストToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 年代ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 曲ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem トラックToolStripMenuItem;
    }
}
