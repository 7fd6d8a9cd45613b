/*
 * Holds a popup's title and price labels and its coin and gem icons.
 */
using UnityEngine;

public class ConfirmPopupControler : MonoBehaviour {

	public UILabel title;
	public UILabel price;
	public GameObject iconCoin;
	public GameObject iconGem;
}
