using UnityEngine;

namespace UltimateFracturing {
	/// <summary>
	/// Die timer. Destroys its game object once SecondsToDie have passed.
	/// </summary>
	public class DieTimer : MonoBehaviour {
		public float SecondsToDie = Mathf.Infinity;
		public float OffscreenLifeTime = Mathf.Infinity;

		private float m_fTimer;
		// Use this for initialization
		void Start () {
			m_fTimer = 0;
		}

		// Update is called once per frame
		private void Update () {
			m_fTimer += Time.deltaTime;
			if(m_fTimer > SecondsToDie)
				GameObject.Destroy(gameObject);
		}
	}
}
