/*
 * Builds and shows a modal message dialog made of an optional picture, a text label and either a
 * Yes/No pair or a single OK button, then returns which answer was clicked. The private
 * constructor creates the form and its three flow panels. Show fills them, measures the panels to
 * size the window and place the button row, and blocks on ShowDialog. Button_Click records the
 * answer and closes the dialog, and Show reads that answer before disposing the form.
 */
using ConfigSuite.Internationalization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static WPFHelpers.PhiMessageBoxHelper;

namespace WPFHelpers
{
    /// <summary>
    /// The constructor is private, so a dialog can only be created, shown and disposed through
    /// Show.
    /// </summary>
    public class PhiMessageBoxHelper : System.Windows.Forms.Form
    {
        private FlowLayoutPanel contentPanel;
        private FlowLayoutPanel textPanel;
        private FlowLayoutPanel buttonPanel;
        /// <summary>
        /// Starts as No, the enum's default value, and only Button_Click changes it. OK, the close
        /// box, or any other way of closing the dialog all return No.
        /// </summary>
        private PhiMessageBoxHelper.MessageResult result;
        public enum MessageButtons
        {
            YesNo,
            ok
        }//MessageButtons

        public enum MessageResult
        {
            No,
            Yes
        }//MessageResult

        private PhiMessageBoxHelper()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(300, 132);
            Icon = Properties.Resources.Quamelin;
            ShowIcon = true;
            ShowInTaskbar = true;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
            // Keeps contentPanel sized to the form. Setting msg.Size in Show raises this event, so
            // the content area is recomputed from the final window size.
            SizeChanged += controll_Resize;
            textPanel = new FlowLayoutPanel();
            textPanel.AutoSize = true;
            textPanel.Margin = new Padding(0, 15, 2, 3);
            // Caps how far the auto-sized text area can grow, so long messages do not widen the
            // window past this width.
            textPanel.MaximumSize = new System.Drawing.Size(350, 300);
            textPanel.MinimumSize = new System.Drawing.Size(108, 50);
            buttonPanel = new FlowLayoutPanel();
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Right-to-left flow puts the first button added at the right edge, so No ends up
            // right of Yes.
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Location = new System.Drawing.Point(89, 89);
            buttonPanel.Margin = new Padding(0);
            buttonPanel.MaximumSize = new Size(580,150);
            buttonPanel.MinimumSize = new System.Drawing.Size(108, 0);
            buttonPanel.Size = new System.Drawing.Size(300, 35);
            contentPanel = new FlowLayoutPanel();
            contentPanel.AutoSize = true;
            contentPanel.Margin = new Padding(0);
            BackColor = System.Drawing.Color.White;
            Controls.Add(buttonPanel);
            Controls.Add(contentPanel);
        }

        private void controll_Resize(object sender, EventArgs e)
        {
            // Leaves 70 pixels of the form's height below the content area.
            contentPanel.Size = new Size(Convert.ToInt32(((Form)sender).Width), Convert.ToInt32(((Form)sender).Height) - 70);
        }

        public static MessageResult Show(MessageButtons msgBoxButton,
                                Icon msgBoxImage,
                                string title = "",
                                string text = "")
        {
            PhiMessageBoxHelper msg = new PhiMessageBoxHelper();
            int imageWidth = 0;
            int textWidth = 0;
            int textHeight = 0;
            int buttonWidth = 0;
            int buttonHeight = 0;
            int msgWidth = 0;
            int msgHeight = 0;

            msg.Text = title;

            if (msgBoxImage != null)
            {
                var icon = msgBoxImage;
                var picOnForm = MyImage.Set(icon, icon.Width + 5, icon.Height + 5);

                picOnForm.Parent = msg.contentPanel;
                msg.contentPanel.Controls.Add(picOnForm);

                // Includes the picture's horizontal margins so the width sum at the end covers the
                // whole row.
                imageWidth = picOnForm.Width + picOnForm.Margin.Horizontal;
            }

            msg.contentPanel.Controls.Add(msg.textPanel);

            Label lableOnForm = new Label();
            lableOnForm.AutoSize = true;
            lableOnForm.Text = text;

            msg.textPanel.Controls.Add(lableOnForm);
            textWidth = msg.textPanel.Width;
            textHeight = msg.textPanel.Height;


            if (msgBoxButton.Equals(MessageButtons.YesNo))
            {

                foreach (Button b in new List<Button>
                    {
                        MyButton.Set (StringTable.No, 102, 30),
                        MyButton.Set (StringTable.Yes, 102, 30)
                    })
                {
                    msg.buttonPanel.Controls.Add(b);
                    b.Location = new System.Drawing.Point(6, 6);
                    b.Click += msg.Button_Click;
                }//foreach

                buttonWidth = msg.buttonPanel.Width;
                buttonHeight = msg.buttonPanel.Height;

            }
            else
            {
                // Any other enum value adds no buttons, so buttonWidth and buttonHeight stay 0.
                if (msgBoxButton.Equals(MessageButtons.ok))
                {
                    var b = MyButton.Set("OK", 102, 30);
                    msg.buttonPanel.Controls.Add(b);
                    b.Location = new System.Drawing.Point(6, 6);
                    b.Click += msg.Button_Click;

                    buttonWidth = msg.buttonPanel.Width;
                    buttonHeight = msg.buttonPanel.Height;
                }
            }

            // When the button row is wider than picture plus text, the text panel is shrunk to the
            // label's height and measured again. For example, a button row of 216 with text 120
            // and no picture takes this branch.
            if (buttonWidth > textWidth + imageWidth)
            {
                msg.textPanel.Height = lableOnForm.Height;
                textWidth = msg.textPanel.Width;
                textHeight = msg.textPanel.Height;
            }//if

            msgWidth = imageWidth + textWidth;
            msgHeight = textHeight + buttonHeight;
            // Aligns the button row toward the right edge of the content and places it just below
            // the text. For example, msgWidth 300 and buttonWidth 216 give x = 93, while msgWidth
            // 150 would give -57, which is clamped to 0.
            msg.buttonPanel.Location = new System.Drawing.Point(Math.Max(0, msgWidth - buttonWidth + 9), msg.textPanel.Location.Y + msg.textPanel.Height);
            // The form's MinimumSize of 300×132 still applies if these sums come out smaller.
            msg.Size = new System.Drawing.Size(msgWidth + 25, msgHeight + 47);
            msg.ShowDialog();
            // The answer is copied before Dispose so it survives the form's teardown.
            MessageResult dialogResult = msg.result;
            msg.Dispose();
            return dialogResult;
        }



        /// <summary>
        /// Sums the label heights: 300 or less returns 6, otherwise 23. For example, heights 120
        /// and 200 sum to 320 and give 23, and an empty list sums to 0 and gives 6.
        /// </summary>
        private int GetTextOffset(List<Label> labels)
        {
            if (labels.Sum(l => l.Height) <= 300)
            {
                return 6;
            }
            return 23;
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // The answer is chosen by comparing the button's text, so only text equal to
            // StringTable.Yes yields Yes.
            if (((Button)sender).Text.Equals(StringTable.Yes))
            {
                result = PhiMessageBoxHelper.MessageResult.Yes;
            }
            Close();
        }

    }//class
}
