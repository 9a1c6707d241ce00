/*
 * Dictionary dialog that is shown modally, reports changes through Updated, and is disposed by its
 * caller.
 */
using System.Windows.Forms;

namespace SoundApp.Interface
{
	internal interface IfrmDictionary
	{
		bool Updated { get; set; }

		DialogResult ShowDialog();

		void Dispose();

	}
}
