/*
 * One unlockable power item in the shop panel. Its unlocked flag is stored in ES2 under a tag
 * built from cityID and typeID. checkEnable reads the flag and swaps the texture, buyItem writes
 * it and then refreshes, and toggleSelect keeps at most one tagged item selected.
 */
using UnityEngine;

public class ShopItemManager : MonoBehaviour {

	public GameObject tg_normal;
	public GameObject tg_select;
	public bool isSelectItem;
	
	public bool isEnable;
	
	public string cityID;
	public string typeID;
	
	public Texture disableTexture;
	public Texture enableTexture;
	public string price;
	public string priceString;
	
	// Use this for initialization
	void Start () {
		checkEnable();
	}

	/// <summary>
	/// When the city is not active, nothing changes and isEnable and the texture keep their current
	/// values.
	/// </summary>
	public void checkEnable() {
		ShopItemManager a = this.gameObject.GetComponent<ShopItemManager>();
		if(a && GamePublic.isActiveCity(a.cityID)) {
			this.isEnable = false;
			// The tag is "unlockPower" + cityID + "type" + typeID; for example, cityID "2" and
			// typeID "3" give unlockPower2type3. With no saved entry the item stays disabled.
			if(ES2.Exists(GamePublic.sceneObjectFile+"?tag="+"unlockPower"+this.cityID+"type"+this.typeID)){
				isEnable = ES2.Load<bool>(GamePublic.sceneObjectFile+"?tag="+"unlockPower"+this.cityID+"type"+this.typeID);
			}
			UITexture uiTexture = this.gameObject.transform.Find("Texture").gameObject.GetComponent<UITexture>();
			if (isEnable){
				uiTexture.mainTexture = this.enableTexture;
			} 
			else {
				uiTexture.mainTexture = this.disableTexture;
			}
		}
	}
	// kiem tra cho co the mo hay ko
	public bool canBuy(){
		if(ES2.Exists(GamePublic.sceneObjectFile+"?tag="+"unlockPower"+this.cityID+"type"+this.typeID)){
			return ES2.Load<bool>(GamePublic.sceneObjectFile+"?tag="+"unlockPower"+this.cityID+"type"+this.typeID);
		}
		return false;
	}
	
	public void setActiveFirst() {
		// This sets the enabled look without saving anything, so a later checkEnable on an active
		// city can turn it back off if no unlock was stored.
		this.isEnable = true;
		UITexture uiTexture = this.gameObject.transform.Find("Texture").gameObject.GetComponent<UITexture>();
		if (isEnable){
			uiTexture.mainTexture = this.enableTexture;
		} 
		else {
			uiTexture.mainTexture = this.disableTexture;
		}
	}
		

	public void buyItem() {
		ES2.Save(true,GamePublic.sceneObjectFile+"?tag="+"unlockPower"+this.cityID+"type"+this.typeID);
		// The save always happens, but the texture is refreshed only if the city is active.
		checkEnable();
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void disableSelect() {
		this.isSelectItem = false;
		this.tg_select.SetActive(false);
	}
	
	public void toggleSelect() {
		ShopItemManager a = this.gameObject.GetComponent<ShopItemManager>();
		if (a && !GamePublic.isActiveCity(a.cityID)) {
			return;
		}
		if (isSelectItem) {
			this.isSelectItem = false;
			this.tg_select.SetActive(false);
		} else {
			// Only locked items can be selected. Every item tagged PowerPanelItem, this one
			// included, is deselected first, so a single item ends up selected.
			if (!isEnable) {
				GameObject[] allBackground = GameObject.FindGameObjectsWithTag ("PowerPanelItem");
				foreach (var item in allBackground) {
					ShopItemManager objectState = item.GetComponent<ShopItemManager>();
					if(objectState){
						objectState.disableSelect();
					}
				}
				this.isSelectItem = true;
				this.tg_select.SetActive(true);
			}
		}
	}
}
