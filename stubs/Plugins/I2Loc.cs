// Stand-in for the I2 Localization plug-in, written from what the game's scripts use: the Localize
// component on a text object, whose Term they set and read back (Kitchen_Upgrade and GameOverUpdate
// read it to find an item's name). It only keeps the term; there are no translations here.
using UnityEngine;

namespace I2.Loc {
	public class Localize : MonoBehaviour {
		public string Term { get; set; }
	}
}
