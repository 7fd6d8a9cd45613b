using UnityEngine;

public class GameOverController : MonoBehaviour {

	public UILabel moneyEarner;
	public UILabel expenses;
	public UILabel profit;
	public UILabel totalMoney;
	public UILabel bestProfit;
	public GameObject[] stars;

	/// <summary>
	/// Shows the first totalStar stars and hides the rest.
	/// </summary>
	public void updateScreenStar(int totalStar) {
		for (int i = 0; i < stars.Length; i++) {
			stars[i].SetActive(i < totalStar);
		}
	}
}
