/*
 * Keeps one process-wide list of status lines and copies it into whichever status window is open.
 * FillStatus appends a line under a lock on the list, then asks the registered window to copy over
 * the lines it has not shown yet. Load registers the window and catches it up on all earlier
 * lines. FormClosed unregisters it, so lines sent while no window is open are kept for the next
 * one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OBSAVEX.Master
{
    /// <summary>
    /// The server's status window: every line the gateway threads report, also those sent while
    /// the window was closed.
    /// </summary>
    public class ConnectToGateway : Form
    {
        private ListBox lstStatus;
        private IContainer components = null;

        // All lines since start; the open window shows them and is told of new ones.
        private static readonly List<string> lines = new List<string>();
        /// <summary>
        /// The window that gets new lines. It is read and written only under the lock on lines, and
        /// it is null while no window is open.
        /// </summary>
        private static ConnectToGateway current;
        /// <summary>
        /// How many entries of lines this window's list box already holds. Each new window starts
        /// at 0, so it replays the whole history.
        /// </summary>
        private int shown = 0;

        public ConnectToGateway()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called from any thread; the open window adds the line on its own thread.
        /// </summary>
        public static void FillStatus(string s)
        {
            ConnectToGateway frm;
            lock (lines)
            {
                lines.Add(s);
                frm = current;
            }
            try
            {
                // Without a handle the call is skipped. The line stays in the list, and the next
                // ShowNewLines on any path picks it up.
                if (frm != null && frm.IsHandleCreated)
                {
                    if (frm.InvokeRequired)
                        frm.BeginInvoke(new MethodInvoker(frm.ShowNewLines));
                    else
                        frm.ShowNewLines();
                }
            }
            catch (InvalidOperationException)
            {
                // The window closed meanwhile; it shows the line when opened again.
            }
        }

        private void ShowNewLines()
        {
            if (IsDisposed)
                return;
            lock (lines)
            {
                // Copies only the entries past shown. With 5 lines and shown at 3, entries 3 and 4
                // are added and shown becomes 5, so several queued calls never add a line twice.
                for (; shown < lines.Count; shown++)
                    lstStatus.Items.Add(lines[shown]);
            }
            lstStatus.TopIndex = lstStatus.Items.Count - 1;
        }

        private void ConnectToGateway_Load(object sender, EventArgs e)
        {
            lock (lines)
                current = this;
            ShowNewLines();
        }

        private void ConnectToGateway_FormClosed(object sender, FormClosedEventArgs e)
        {
            lock (lines)
            {
                if (current == this)
                    current = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstStatus = new ListBox();
            this.SuspendLayout();
            // 
            // lstStatus
            // 
            this.lstStatus.Dock = DockStyle.Fill;
            this.lstStatus.HorizontalScrollbar = true;
            this.lstStatus.IntegralHeight = false;
            this.lstStatus.Location = new Point(0, 0);
            this.lstStatus.Name = "lstStatus";
            this.lstStatus.Size = new Size(764, 273);
            this.lstStatus.TabIndex = 0;
            // 
            // ConnectToGateway
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(764, 273);
            this.Controls.Add(this.lstStatus);
            this.Name = "ConnectToGateway";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Server Status";
            this.Load += new EventHandler(this.ConnectToGateway_Load);
            this.FormClosed += new FormClosedEventHandler(this.ConnectToGateway_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
