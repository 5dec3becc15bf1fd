/*
 * Reports the pass or fail result and the scene build index to AppLogger once. Each time the
 * object is enabled, it refreshes the Lan icons.
 */
using Tianti;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FuJia_Lan : MonoBehaviour
{
	private void Start()
	{
		AppLogger.onPassFail(GameManager.gameManager.JieGuo);
		AppLogger.onSubEnd(SceneManager.GetActiveScene().buildIndex.ToString());
	}

	private void OnEnable()
	{
		this.ShuaXin_TB();
	}

	private void Update()
	{
	}

	public void ShuaXin_TB()
	{
		// Each slot i uses the icon index stored in GouMai_ShunXu[i], so that array must have at
		// least as many entries as Lan.
		for (int i = 0; i < this.Lan.Length; i++)
		{
			this.Lan[i].sprite = GameManager.gameManager.FuJia_TuBiao[(int)GameManager.gameManager.GouMai_ShunXu[i]];
		}
	}

	public Image[] Lan;
}
