using UnityEngine;

/// <summary>
/// One drink of the dock. The item's tag names its drink prefab, such as Coffe.
/// </summary>
public class ItemManager : MonoBehaviour {

	bool isDisable;

	// The drink is not in this level: BuyItem serves nothing.
	public void setDisableItem() {
		isDisable = true;
	}

	public void BuyItem() {
		if (isDisable) {
			return;
		}
		GameObject drink = (GameObject)Instantiate(Resources.Load("Prefab/" + gameObject.tag), transform.position, Quaternion.identity);
		drink.SetActive(true);
	}
}
