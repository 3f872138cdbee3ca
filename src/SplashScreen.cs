/*
 * Shows a borderless Loading window through two static calls and keeps the open instance in a
 * static field, so that CloseForm can find it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EveMeep3Main
{
    /// <summary>
    /// Small window shown while the program loads its data.
    /// </summary>
    public class SplashScreen : Form
    {
        private static SplashScreen m_splash = null;

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 80);
            Controls.Add(new Label { Text = "Loading...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        public static void ShowForm()
        {
            m_splash = new SplashScreen();
            m_splash.Show();
            // DoEvents lets the new window paint before the caller goes on loading on the same
            // thread.
            Application.DoEvents();
        }

        public static void CloseForm()
        {
            if (m_splash != null && !m_splash.IsDisposed)
                m_splash.Close();
            m_splash = null;
        }
    }
}
