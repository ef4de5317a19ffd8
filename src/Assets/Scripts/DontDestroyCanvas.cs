/*
 * Keeps the first instance through scene loads; each later one destroys its own object.
 */
using UnityEngine;

public class DontDestroyCanvas : MonoBehaviour {

		public static DontDestroyCanvas instance;
		
		void Start () {
				if (instance == null) {
						instance = this;
						DontDestroyOnLoad (this);
				} else {
						DestroyObject (gameObject);
				}
		}
	}
