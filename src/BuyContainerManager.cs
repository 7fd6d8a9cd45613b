using UnityEngine;

/// <summary>
/// Shows the current balance; GamePublic.addCoins and addGems refresh every object tagged
/// BuyContainer.
/// </summary>
public class BuyContainerManager : MonoBehaviour {

	public UILabel coinLabel;
	public UILabel gemLabel;

	public void updateCoins() {
		coinLabel.text = GamePublic.getCoins() + "";
	}

	public void updateGems() {
		gemLabel.text = GamePublic.getGems() + "";
	}
}
