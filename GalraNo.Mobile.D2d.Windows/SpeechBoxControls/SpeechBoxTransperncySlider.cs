using GalraNo.Mobile.D2d.Windows.Constant;
using GalraNo.Mobile.D2d.Windows.Forms;
using System.Windows.Controls;

namespace GalraNo.Mobile.D2d.Windows.SpeechBoxControls
{
    /// <summary>
    /// The Speech Box transparency slider, in percent of opacity.
    /// </summary>
    public class SpeechBoxTransperncySlider : UserControl
    {
        public SpeechBoxTransperncySlider()
        {
            Slider slider = new Slider
            {
                Minimum = 0,
                Maximum = 100,
                Value = MessageContent.defaultopacity * 100
            };
            // defaultopacity is a 0–1 fraction, so 0.8 shows as 80. The handler receives the
            // percent. It is attached after Value is set, so construction raises no event.
            slider.ValueChanged += (sender, e) => SpeechBox.Transparency_Changed(e.NewValue);
            Content = slider;
        }
    }
}
