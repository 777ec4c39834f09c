/*
 * Colours a progress bar's foreground red for state 2 and green for every other value, including
 * 0.
 */
using System.Drawing;
using System.Windows.Forms;

namespace imageUploader
{
    public static class ModifyProgressBarColor
    {
        // state: 1 normal (green), 2 error (red)
        public static void SetState(ProgressBar pBar, int state)
        {
            pBar.ForeColor = state == 2 ? Color.Red : Color.Green;
        }
    }
}
