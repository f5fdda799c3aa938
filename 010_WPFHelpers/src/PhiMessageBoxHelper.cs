/*
 * Builds and shows a modal white dialog with an optional icon, a text label and either a Yes/No or
 * an OK button row, then returns the chosen answer. Show creates the form, whose constructor sets
 * up a content panel for the icon and text and a separate button panel. Show then sizes the form
 * from the measured panels and calls ShowDialog. A button click records the result and closes the
 * form, and Show reads that result after the dialog returns before disposing the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ConfigSuite;

namespace WPFHelpers
{
    /// <summary>
    /// Summary description for PhiMessageBoxHelper.
    /// </summary>
    public class PhiMessageBoxHelper : Form
    {
        private FlowLayoutPanel contentPanel;
        private FlowLayoutPanel textPanel;
        private FlowLayoutPanel buttonPanel;
        /// <summary>
        /// Starts as MessageResult.No, the enum's default value, and only OnButtonClick changes it
        /// to Yes, so closing the window from the title bar or pressing OK returns No.
        /// </summary>
        private MessageResult result;


        private PhiMessageBoxHelper()
        {
            textPanel = new FlowLayoutPanel();
            textPanel.MinimumSize = new Size(108, 50);
            textPanel.AutoSize = true;
            textPanel.MaximumSize = new Size(350, 300);
            textPanel.Margin = new Padding(0, 15, 2, 3);

            contentPanel = new FlowLayoutPanel();
            contentPanel.AutoSize = true;
            textPanel.Parent = contentPanel;
            contentPanel.Margin = new Padding(0);

            buttonPanel = new FlowLayoutPanel();
            buttonPanel.AutoSizeMode = AutoSizeMode.GrowOnly;
            buttonPanel.AutoSize = true;
            // Right-to-left flow puts the first added button at the right edge, so in the Yes/No
            // case No, which is added first, sits to the right of Yes.
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Location = new Point(89, 89);
            buttonPanel.MinimumSize = new Size(108, 0);
            buttonPanel.Size = new Size(300, 35);
            buttonPanel.MaximumSize = new Size(580, 150);
            buttonPanel.Margin = new Padding(0);
            

            BackColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterScreen;
            MinimumSize = new Size(300, 132);
            ShowInTaskbar = true;
            Icon = Properties.Resources.Quamelin;
            ShowIcon = true;
            MaximizeBox = false;
            MinimizeBox = false;

            Controls.Add(buttonPanel);
            Controls.Add(contentPanel);
            PerformLayout();
            ResumeLayout(false);
            SizeChanged += new EventHandler(OnFormSizeChanged);
        }

        /// <summary>
        /// Setting Size in Show raises this handler, so the content panel follows the final form
        /// size before the dialog appears.
        /// </summary>
        private void OnFormSizeChanged(object a, EventArgs b)
        {
            // The content panel takes the form's full width and its height minus 70, leaving a
            // bottom strip for the buttons; a 300 by 132 form gives a 300 by 62 panel.
            contentPanel.Size = new Size(Convert.ToInt32(((Form)a).Width), Convert.ToInt32(((Form)a).Height) - 70);
        }

        /// <summary>
        /// Shows the message box.
        /// </summary>
        /// <param name="msgBoxButton">The msg box button.</param>
        /// <param name="msgBoxImage">The msg box image.</param>
        /// <param name="title">The title.</param>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static MessageResult Show(MessageButtons msgBoxButton, Icon msgBoxImage, string title = "",
            string text = "")
        {
            var height = 0;
            var width = 0;

            var largHelpers = 0;
            var alturaHelpers = 0;
            var largBoutonHelpers = 0;
            PhiMessageBoxHelper PhiMessageDialogBox = new PhiMessageBoxHelper();
            PhiMessageDialogBox.Text = title;

            // With an icon, largHelpers becomes the picture box width plus its left and right
            // margins; without one it stays 0.
            if (msgBoxImage != null)
            {
                var pictureBox1 = MyImage.Set(msgBoxImage, msgBoxImage.Width + 5, msgBoxImage.Height + 5);
                pictureBox1.Parent = PhiMessageDialogBox.contentPanel;
                var msgBoxMargin = pictureBox1.Margin;

                largHelpers = pictureBox1.Width + msgBoxMargin.Horizontal;
            }

            PhiMessageDialogBox.contentPanel.Controls.Add(PhiMessageDialogBox.textPanel);

            Label label1 = new Label();
            label1.AutoSize = true;
            label1.Text = text;
            PhiMessageDialogBox.textPanel.Controls.Add(label1);

            // Measured after the label is added; the text panel auto-sizes between its 108 by 50
            // minimum and 350 by 300 maximum.
            largBoutonHelpers = PhiMessageDialogBox.textPanel.Width;
            alturaHelpers = PhiMessageDialogBox.textPanel.Height;

            if (msgBoxButton.Equals(MessageButtons.YesNo))
            {
                var buttons = new List<Button>
                {
                    MyButton.Set(Internationalization.StringTable.No, 102, 30),
                    MyButton.Set(Internationalization.StringTable.Yes, 102, 30)
                };

                foreach (var button in buttons)
                {
                    button.Location = new Point(6, 6);
                    button.Click += PhiMessageDialogBox.OnButtonClick;
                    PhiMessageDialogBox.buttonPanel.Controls.Add(button);
                }
            }
            else if (msgBoxButton.Equals(MessageButtons.ok))
            {
                var b = MyButton.Set("OK", 102, 30);
                b.Location = new Point(6, 6);
                b.Click += PhiMessageDialogBox.OnButtonClick;
                PhiMessageDialogBox.buttonPanel.Controls.Add(b);
            }

            var h2 = PhiMessageDialogBox.buttonPanel.Height;
            var w2 = PhiMessageDialogBox.buttonPanel.Width;

            // When the button row is wider than the icon and text together, the text panel is cut
            // to the label's height and measured again.
            if (w2 > (largHelpers + largBoutonHelpers))
            {
                PhiMessageDialogBox.textPanel.Height = label1.Height;
                largBoutonHelpers = PhiMessageDialogBox.textPanel.Width;
                alturaHelpers = PhiMessageDialogBox.textPanel.Height;
            }

            // Content width is the text plus the icon column, and height is the text plus the
            // button row. The row is right-aligned against that width with a 9 pixel offset,
            // clamped at 0; for example a 43 wide icon column, 200 wide text and a 222 wide row
            // give width 243 and x = 30.
            width = largBoutonHelpers + largHelpers;
            height = alturaHelpers + h2;
            PhiMessageDialogBox.buttonPanel.Location = new Point(Math.Max(0, width - w2 + 9), PhiMessageDialogBox.textPanel.Location.Y + PhiMessageDialogBox.textPanel.Height);

            // Adds 25 and 47 pixels to the measured content; the form's 300 by 132 minimum still
            // applies to small messages.
            PhiMessageDialogBox.Size = new Size(width + 25, height + 47);

            // ShowDialog blocks until a button click or the title-bar close ends it, and result is
            // read before Dispose releases the form.
            PhiMessageDialogBox.ShowDialog();
            var dialogResult = PhiMessageDialogBox.result;
            PhiMessageDialogBox.Dispose();
            return dialogResult;
        }

        /// <summary>
        /// Returns 6 when the labels' heights add up to at most 300 and 23 otherwise; an empty list
        /// sums to 0 and gives 6.
        /// </summary>
        private int GetTextTopMargin(List<Label> a)
        {
            if (a.Sum(l => l.Height) <= 300)
            {
                return 6;
            }
            return 23;
        }

        private void OnButtonClick(object a, EventArgs b)
        {
            var button = a as Button;
            // Only a button whose text equals the localized Yes string sets Yes; any other click
            // leaves the default No before the form closes.
            if (button != null && button.Text.Equals(Internationalization.StringTable.Yes))
                result = MessageResult.Yes;
            Close();
        }

        /// <summary>
        /// Defiens the button that are enabled in the dialog box.
        /// </summary>
        public enum MessageButtons
        {
            /// <summary>
            /// Shows Yes/No options
            /// </summary>
            YesNo,

            /// <summary>
            /// Show only OK option
            /// </summary>
            ok
        }

        /// <summary>
        /// Defines the possible general outcome of the message box.
        /// </summary>
        public enum MessageResult
        {
            /// <summary>
            /// No was selected
            /// </summary>
            No,

            /// <summary>
            /// Yes was selected
            /// </summary>
            Yes
        }
    }
}
