using System;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using GalraNo.Mobile.D2d.Windows.Constant;
using GalraNo.Mobile.D2d.Windows.Forms;
using Xunit;

namespace GalraNo.Mobile.D2d.Tests
{
    /// <summary>
    /// The two confirmation dialogs, under Xvfb: the test presses a button of the open dialog.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// The dialog runs on its own STA thread. A 100 ms WinForms timer on that thread ticks
        /// inside the modal loop of show(), finds the dialog and presses the button.
        /// </summary>
        private static (DialogResult result, string message) Answer<TDialog>(Func<DialogResult> show, string button) where TDialog : Form
        {
            DialogResult result = DialogResult.None;
            string message = null;
            Thread ui = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    TDialog dialog = Application.OpenForms.OfType<TDialog>().FirstOrDefault();
                    // A form can be listed in OpenForms before it is shown, so the timer waits
                    // until the dialog is visible.
                    if (dialog != null && dialog.Visible)
                    {
                        // The timer is stopped first, so a later tick cannot press a button again
                        // while the dialog closes.
                        timer.Stop();
                        message = dialog.Controls.Find("lblMessage", true).Single().Text;
                        ((Button)dialog.Controls.Find(button, true).Single()).PerformClick();
                    }
                };
                timer.Start();
                result = show();
                timer.Dispose();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // The 30-second bound makes a dialog that never appears fail the test instead of
            // hanging it.
            Assert.True(ui.Join(TimeSpan.FromSeconds(30)), "the dialog was not answered");
            return (result, message);
        }

        [Fact]
        public void Forms_find_the_icon_that_their_InitializeComponent_reads()
        {
            // ComponentResourceManager(typeof(form)) looks the resources up under the form's full name.
            foreach (string form in new[] { "LaunchScreen", "SpeechBox", "CloseSpeechboxScreen" })
            {
                // The base name is the form's namespace plus its name, which is the name
                // InitializeComponent looks up.
                var resources = new ResourceManager("GalraNo.Mobile.D2d.Windows.Forms." + form, typeof(CloseConfirmationScreen).Assembly);
                Assert.IsType<Icon>(resources.GetObject("$this.Icon"));
            }
        }

        [Fact]
        public void Closing_the_app_is_confirmed_with_Yes()
        {
            var answer = Answer<CloseConfirmationScreen>(() => CloseConfirmationScreen.ShowDialog(null), "btnYes");
            Assert.Equal(DialogResult.Yes, answer.result);
            Assert.Equal(MessageContent.ClosedApplication, answer.message);
        }

        [Fact]
        public void Closing_the_speech_box_is_refused_with_No()
        {
            var answer = Answer<CloseSpeechboxConfirmationScreen>(() => CloseSpeechboxConfirmationScreen.ShowDialog(null), "btnNo");
            Assert.Equal(DialogResult.No, answer.result);
            Assert.Equal(MessageContent.CloseSpeechboxMessage, answer.message);
        }
    }
}
