/*
 * A button that swaps its background image between normal, hover and pressed pictures as the mouse
 * enters, leaves, presses and releases.
 */
using System;
using System.Windows.Forms;
using Autoinstaller_2008.Properties;

namespace Autoinstaller_2008
{
    public class MyButton : Button
    {
        /// <summary>
        /// Each instance subscribes to its own mouse events, so any form using it gets the image
        /// changes without extra wiring.
        /// </summary>
        public MyButton()
        {
            MouseDown += MyButton_MouseDown;
            MouseUp += MyButton_MouseUp;
            MouseEnter += MyButton_MouseEnter;
            MouseLeave += MyButton_MouseLeave;
        }

        private void MyButton_MouseDown(object sender, MouseEventArgs e)
        {
            ((Button)sender).BackgroundImage = Resources.button_pressed;
        }

        private void MyButton_MouseUp(object sender, MouseEventArgs e)
        {
            ((Button)sender).BackgroundImage = Resources.button_normal;
        }

        private void MyButton_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = Resources.button_normal;
        }

        private void MyButton_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = Resources.button_hover;
        }
    }
}
