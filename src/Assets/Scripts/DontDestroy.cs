/*
 * Keeps the first instance across scene loads and destroys later duplicate objects.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

		public static DontDestroy instance;

		void Start () {
				if (instance == null) {
			     instance = this;
				 DontDestroyOnLoad (this);
				 } else {
				 DestroyObject (gameObject);
				 }
	}

    }
