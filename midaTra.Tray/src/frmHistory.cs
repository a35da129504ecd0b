/*
 * A window that shows the message history as text, newest first as the container stores it, with a
 * blank line between entries. It reads the container's messages on load, redraws whenever the
 * container raises its change event, and retitles itself when the language changes. Dispose
 * removes both subscriptions, so a closed window gets no further updates.
 */
using midaTra.Core.Interfaces;
using midaTra.PluginInfrastructure.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace midaTra.Tray
{
    public class frmHistory : Form
    {
        IMessageContainer MessageContainer;
        bool disposed;

        public frmHistory(IMessageContainer messageContainer)
        {
            InitializeComponent();
         
            MessageContainer = messageContainer;
            // These subscriptions keep the container and the localization manager holding this
            // form until Dispose removes them.
            MessageContainer.OnMessagesChanged += MessageContainer_OnMessagesChanged;
            LocalizationManager.OnLanguageChanged += LocalizationManager_OnLanguageChanged;
        }

        private void frmHistory_Load(object sender, EventArgs e)
        {
            SetHistoryText(GenerateHistoryText(MessageContainer.GetMessages()));
            SetTitleText(LocalizationManager.GetMessage("CaptionHistoryWindowTitle"));
        }

        void LocalizationManager_OnLanguageChanged()
        {
            if (this.InvokeRequired)
                this.Invoke(new MethodInvoker(delegate
                    {
                        SetTitleText(LocalizationManager.GetMessage("CaptionHistoryWindowTitle"));
                        }));
            else
                SetTitleText(LocalizationManager.GetMessage("CaptionHistoryWindowTitle"));
        }

        /// <summary>
        /// The text is built on the raising thread and only the assignment is marshalled. Before
        /// the text box has a handle the update is dropped, and the Load handler reads the messages
        /// instead.
        /// </summary>
        void MessageContainer_OnMessagesChanged(List<string> messages)
        {
            var historyText = GenerateHistoryText(messages);

            if (txtHistory.IsHandleCreated)
                txtHistory.Invoke(new MethodInvoker(delegate { SetHistoryText(historyText); }));
        }

        void SetHistoryText(string text)
        {
            txtHistory.Text = text;
        }

        void SetTitleText(string text)
        {
            this.Text = text;
        }

        /// <summary>
        /// Entries are joined by two line breaks, which leaves one empty line between them and none
        /// after the last. For ["a", "b"] the result is "a", two line breaks, then "b". Null or
        /// empty input gives an empty string.
        /// </summary>
        string GenerateHistoryText(List<string> messages)
        {
            string result = string.Empty;

            if (messages != null && messages.Count > 0)
            {
                StringBuilder history = new StringBuilder();

                for (int i = 0; i < messages.Count; i++)
                {
                    history.Append(messages[i]);

                    if (i != (messages.Count - 1))
                    {
                        history.AppendLine();
                        history.AppendLine();
                    }
                }

                result = history.ToString();
            }

            return result;
        }

        #region Dispose

        /// <summary>
        /// Routes to the overriding Dispose(bool), which also runs when a window opened with Show
        /// is closed.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~frmHistory()
        {
            Dispose(false);
        }

        /// <summary>
        /// The disposed flag makes repeated calls, from Dispose, the finalizer or the base Form, do
        /// the cleanup only once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                MessageContainer.OnMessagesChanged -= MessageContainer_OnMessagesChanged;
                LocalizationManager.OnLanguageChanged -= LocalizationManager_OnLanguageChanged;

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            disposed = true;

            // The base call runs on both paths so that Form releases its own resources.
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Lays out one read-only, multiline, vertically scrolling text box inside a window whose
        /// maximize and minimize buttons are disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtHistory = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtHistory
            // 
            this.txtHistory.AcceptsReturn = true;
            this.txtHistory.AcceptsTab = true;
            this.txtHistory.Location = new System.Drawing.Point(12, 12);
            this.txtHistory.Multiline = true;
            this.txtHistory.Name = "txtHistory";
            this.txtHistory.ReadOnly = true;
            this.txtHistory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHistory.Size = new System.Drawing.Size(960, 737);
            this.txtHistory.TabIndex = 0;
            // 
            // frmHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 761);
            this.Controls.Add(this.txtHistory);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHistory";
            this.Text = "History";
            this.Load += new System.EventHandler(this.frmHistory_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtHistory;
    }
}
