/*
 * Hosts the registration window and runs each job on one background thread at a time. The Start
 * button, a folder chosen in the dialog and dropped files each hand a main_loop_class method to
 * start_thread. Files dropped while that thread is alive wait in queue. After the current job, the
 * worker takes the oldest waiting drop into strFileName and runs d_d_start. Worker code reaches
 * back through the public flags and controls and through combo_text_read, mes1_kansu, prog and the
 * gif methods.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace file_touroku
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// True while a job may go on; the Stop button sets it false, and job code such as
        /// mft_start sets it back to true when it begins.
        /// </summary>
        public bool stop_flag = true;
        public bool end_flag = true;
        public string[] strFileName;
        /// <summary>
        /// Drops made while a worker is alive, oldest first.
        /// </summary>
        public Queue<string[]> queue = new Queue<string[]>();
        main_loop_class main_loop;
        Thread th1;

        public Form1()
        {
            InitializeComponent();
            main_loop = new main_loop_class(this);
        }

        /// <summary>
        /// Runs one job on a worker; drops queued while it ran are registered after it.
        /// </summary>
        private void start_thread(ThreadStart job)
        {
            th1 = new Thread(() =>
            {
                job();
                if (queue.Count > 0)
                {
                    strFileName = queue.Dequeue();
                    main_loop.d_d_start();
                }
            });
            // A background thread does not keep the process alive once the form closes.
            th1.IsBackground = true;
            th1.Start();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            start_thread(main_loop.bt_start);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            stop_flag = false;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string folder = folderBrowserDialog1.SelectedPath;
                comboBox1.Text = folder;
                start_thread(() => main_loop.open_start(folder));
            }
        }

        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // A null th1 means no job has started yet, and a finished thread no longer counts as
            // busy.
            if (th1 != null && th1.IsAlive)
            {
                //処理中はキューに入れる
                queue.Enqueue(files);
                mes1_kansu("キューに入れました。", 2);
                return;
            }
            // The drop goes into strFileName before d_d_start runs, the same way a queued drop
            // does.
            strFileName = files;
            start_thread(main_loop.d_d_start);
        }

        public void mes1_kansu(string mes, int select)
        {
            textBox2.AppendText(mes + Environment.NewLine);
        }

        public void gif_anime_start()
        {
            pictureBox1.Visible = true;
        }

        public void gif_anime_stop()
        {
            pictureBox1.Visible = false;
        }

        /// <summary>
        /// 1:リセット 2:最大値 3:現在値
        /// </summary>
        public void prog(int value, int mode)
        {
            if (mode == 1)
            {
                progressBar1.Value = 0;
            }
            if (mode == 2)
            {
                progressBar1.Maximum = value;
            }
            if (mode == 3)
            {
                // Clamped to Maximum: with Maximum 100, a value of 130 shows as 100.
                progressBar1.Value = Math.Min(value, progressBar1.Maximum);
            }
        }

        private delegate string del_combo();

        public string combo_text_read()
        {
            // Invoke runs the read on the UI thread and blocks the caller until it returns, so
            // worker threads can call this.
            return (string)Invoke(new del_combo(() => comboBox1.Text));
        }
    }
}
