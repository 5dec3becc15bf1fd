/*
 * Every 60 Update calls, while the game has started and not ended, checks whether any entry of
 * ball after index 0 whose ShuXin.ShiWan is false lies inside the main camera view. If one does,
 * the JianTou arrow is hidden. Otherwise the arrow is shown and turned toward the nearest such
 * entry, measured from ball[0].
 */
using UnityEngine;

public class DiRenKeJian : MonoBehaviour
{
	private void Start()
	{
		this.ball = WuTIManager.wuTIManager.WanJia;
	}

	private void Update()
	{
		// PDCD grows by one per frame, so the interval is counted in frames rather than in
		// seconds.
		this.PDCD += 1f;
		if (this.PDCD >= 60f && GameManager.gameManager.KSYX && !GameManager.gameManager.YXJS)
		{
			// Index 0 is skipped because it is the point that distances are measured from below.
			for (int i = 1; i < this.ball.Length; i++)
			{
				if (!this.ball[i].GetComponent<ShuXin>().ShiWan)
				{
					if (this.IsVisible(this.ball[i].GetComponent<Renderer>().bounds, Camera.main))
					{
						this.JianTou.SetActive(false);
						this.KeJian = true;
						this.PDCD = 0f;
						break;
					}
					this.PDCD = 0f;
					this.KeJian = false;
				}
				else
				{
					this.KeJian = false;
				}
			}
			if (!this.KeJian)
			{
				this.JianTou.SetActive(true);
				// Squared distances are compared, so this start value caps the search at 1E+8
				// units of real distance.
				double minDistance = 1E+16;
				GameObject nearest = null;
				for (int j = 1; j < this.ball.Length; j++)
				{
					if (!this.ball[j].GetComponent<ShuXin>().ShiWan)
					{
						if ((this.ball[0].transform.position - this.ball[j].transform.position).sqrMagnitude < minDistance)
						{
							minDistance = (this.ball[0].transform.position - this.ball[j].transform.position).sqrMagnitude;
							nearest = this.ball[j];
						}
					}
				}
				if (nearest != null)
				{
					this.JianTou.transform.LookAt(nearest.transform.position);
					return;
				}
				// This is reached when every entry has ShiWan set, so there is nothing to point
				// at.
				Debug.Log("无目标");
				this.JianTou.SetActive(false);
			}
		}
	}

	/// <summary>
	/// This is a bounds-against-frustum test only, so an object hidden behind other geometry still
	/// counts as visible.
	/// </summary>
	public bool IsVisible(Bounds bounds, Camera camera)
	{
		return GeometryUtility.TestPlanesAABB(GeometryUtility.CalculateFrustumPlanes(camera), bounds);
	}

	private void OnTriggerEnter(Collider other)
	{
	}

	public GameObject[] ball;

	public float PDCD;

	public GameObject JianTou;

	public bool KeJian;
}
