/*
 * Thin static wrappers over MessageBox.Show that pass owner, text, caption, buttons and icon
 * straight through and return the pressed button where they return a DialogResult.
 */
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE{
	internal class MessageBoxHelper{
		public static void ShowMessage(string text){
			MessageBox.Show(text);
		}
		public static DialogResult ShowQuestion(IWin32Window owner, string text, string caption, MessageBoxButtons buttons){
			return MessageBox.Show(owner,text,caption,buttons);
		}

		public static DialogResult ShowAlert(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon){
			return MessageBox.Show(owner,text,caption,buttons,icon);
		}

	}
}
