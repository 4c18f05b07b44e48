/*
 * Provides the UI callback resp, which hides "resp" under Canvas/Panel/MainScreenPanel and shows
 * its sibling "resp (1)".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace inapp{
	public class inappsystem : MonoBehaviour{
		public static inappsystem Instance;

		void Start()
		{
		}

		public void resp()
		{
			GameObject.Find ("Canvas").transform.Find ("Panel").transform.Find ("MainScreenPanel").transform.Find ("resp").gameObject.SetActive (false);
			GameObject.Find ("Canvas").transform.Find ("Panel").transform.Find ("MainScreenPanel").transform.Find ("resp (1)").gameObject.SetActive (true);
		}
	}
}
