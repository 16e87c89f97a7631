/*
 * Shop screen that sells points through Unibiller purchases. `Start` removes the banner, assigns
 * the encryption keys, disconnects Photon, and either registers purchase handlers and initialises
 * Unibiller or, if Unibiller is already initialised, calls `onBillerReady` directly. `Buy_Point`
 * stores the chosen index in `BUY_ITEM_NUMBER` before starting a purchase. `onPurchased` reads
 * that index back to choose how many points to add to `PLAYER_POINT_<character>`. The character
 * index is `START_CHARACTER` minus 1 throughout.
 */
using UnityEngine;

public class Shop_Point : MonoBehaviour {

	public UILabel label_point;
	public UILabel label_notice;
	public UILabel[] label_price; 

	private int item_number;
	private PurchasableItem[] items;

	void Start () {

		// Remove Admob
		if (Admob.bannerView != null) {
			
			Admob.bannerView.Destroy();
		}

		// Secure Key
		EncryptedPlayerPrefs.keys = new string[21];
		EncryptedPlayerPrefs.keys[0] = "ENCRYPTION_KEY_1";
		EncryptedPlayerPrefs.keys[1] = "ENCRYPTION_KEY_2";
		EncryptedPlayerPrefs.keys[2] = "ENCRYPTION_KEY_3";
		EncryptedPlayerPrefs.keys[3] = "ENCRYPTION_KEY_4";
		EncryptedPlayerPrefs.keys[4] = "ENCRYPTION_KEY_5";
		EncryptedPlayerPrefs.keys[5] = "ENCRYPTION_KEY_6";
		EncryptedPlayerPrefs.keys[6] = "ENCRYPTION_KEY_7";
		EncryptedPlayerPrefs.keys[7] = "ENCRYPTION_KEY_8";
		EncryptedPlayerPrefs.keys[8] = "ENCRYPTION_KEY_9";
		EncryptedPlayerPrefs.keys[9] = "ENCRYPTION_KEY_10";
		EncryptedPlayerPrefs.keys[10] = "ENCRYPTION_KEY_11";
		EncryptedPlayerPrefs.keys[11] = "ENCRYPTION_KEY_12";
		EncryptedPlayerPrefs.keys[12] = "ENCRYPTION_KEY_13";
		EncryptedPlayerPrefs.keys[13] = "ENCRYPTION_KEY_14";
		EncryptedPlayerPrefs.keys[14] = "ENCRYPTION_KEY_15";
		EncryptedPlayerPrefs.keys[15] = "ENCRYPTION_KEY_16";
		EncryptedPlayerPrefs.keys[16] = "ENCRYPTION_KEY_17";
		EncryptedPlayerPrefs.keys[17] = "ENCRYPTION_KEY_18";
		EncryptedPlayerPrefs.keys[18] = "ENCRYPTION_KEY_19";
		EncryptedPlayerPrefs.keys[19] = "ENCRYPTION_KEY_20";
		EncryptedPlayerPrefs.keys[20] = "ENCRYPTION_KEY_21";	

		// Remove Admob
		if (Admob.bannerView != null) {
			
			Admob.bannerView.Hide();
			Admob.bannerView.Destroy();
		}

		Debug.Log ("PhotonNetwork.connectionState: " + PhotonNetwork.connectionState);
		if(PhotonNetwork.connectionState != ConnectionState.Disconnected){
			PhotonNetwork.Disconnect();
		}
	
		Debug.Log("Unibiller.Initialised: "+Unibiller.Initialised);
		// Handlers are attached only on first initialisation. When Unibiller is already
		// initialised, prices are filled straight away.
		if(!Unibiller.Initialised){

			Unibiller.onBillerReady += onBillerReady;
			Unibiller.onTransactionsRestored += onTransactionsRestored;
			Unibiller.onPurchaseCancelled += onCancelled;
			Unibiller.onPurchaseFailed += onFailed;		
			Unibiller.onPurchaseCompleteEvent += onPurchased;
			Unibiller.Initialise();

		}else
		{
			onBillerReady(UnibillState.SUCCESS);
		}
	
		// The stored value is one-based; subtracting 1 gives the index used in the point and pet
		// keys.
		int START_CHARACTER = PlayerPrefs.GetInt("START_CHARACTER") - 1;
		label_point.text = EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_"+START_CHARACTER).ToString();

		// The notice is chosen by system language, with English as the fallback.
		if(Application.systemLanguage == SystemLanguage.Korean){
			label_notice.SetText("펫은 중복지급되지 않습니다.");
		}else if(Application.systemLanguage == SystemLanguage.French){
			label_notice.SetText("Un animal domestique est donnée qu’une seule fois.");
		}else if(Application.systemLanguage == SystemLanguage.Russian){
			label_notice.SetText("Домашнее животное дается только один раз");
		}else if(Application.systemLanguage == SystemLanguage.Italian){
			label_notice.SetText("Un compagno animale viene consegnato una volta sola.");
		}else if(Application.systemLanguage == SystemLanguage.Spanish){
			label_notice.SetText("La mascota solamente se da una vez");
		}else if(Application.systemLanguage == SystemLanguage.German){
			label_notice.SetText("Tier wird nicht doppelt gegeben.");
		}else if(Application.systemLanguage == SystemLanguage.Portuguese){
			label_notice.SetText("Um animal de estimação é dado apenas uma vez.");
		}else if(Application.systemLanguage == SystemLanguage.Turkish){
			label_notice.SetText("Evcil hayvan sadece bir kez verilir.");
		}else if(Application.systemLanguage == SystemLanguage.Japanese){
			label_notice.SetText("一度だけペットを与えられます。");
		}else 
		{
			label_notice.SetText("A pet is given only one time.");
		}


		Debug.Log("Unibiller.Initialised: "+Unibiller.Initialised);
	}

	/// <summary>
	/// Fills `label_price` in the same order as `items`, so `label_price` must have at least as
	/// many entries as there are items. The same positions are the indices `Buy_Point` receives.
	/// </summary>
	void onBillerReady(UnibillState state){
		Debug.Log("onBillerReady:" + state);
		items = Unibiller.AllPurchasableItems;
		Debug.Log("items: "+items.Length);

		for(int i=0; i<items.Length; i++){
			label_price[i].text = items[i].localizedPriceString;		
		}
	}

	void onTransactionsRestored(bool success){
		Debug.Log("Transactions restored.");
	}

	void onCancelled(PurchasableItem item){
		Debug.Log("Purchase cancelled: " + item.Id);
	}

	void onFailed(PurchasableItem item){
		Debug.Log("Purchase failed: " + item.Id);
	}

	/// <summary>
	/// The purchased item's index comes from `BUY_ITEM_NUMBER`, not from the event.
	/// </summary>
	void onPurchased(PurchaseEvent e){

		Debug.Log("onPurchased: " + e.PurchasedItem.Id);

		int START_CHARACTER = PlayerPrefs.GetInt("START_CHARACTER") - 1;		
		EncryptedPlayerPrefs.SetInt("PAYMENT_FLAG", 1);
		item_number = EncryptedPlayerPrefs.GetInt("BUY_ITEM_NUMBER");

		// Indices 0 to 6 map to fixed amounts; any other index adds 0 points but still sets
		// `PAYMENT_FLAG`. For example, index 2 with a balance of 1000 saves 91400.
		float point = 0;
		if(item_number == 0){
			point = 20000f;
		}else if(item_number == 1){
			point = 42000f;
		}else if(item_number == 2){
			point = 90400f;
		}else if(item_number == 3){
			point = 189000f;

		}else if(item_number == 4){
			point = 347500f;

		}else if(item_number == 5){
			point = 825000f;

		}else if(item_number == 6){
			point = 1870000f;

		}

		float player_point = EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_"+START_CHARACTER) + point;
		EncryptedPlayerPrefs.SetFloat("PLAYER_POINT_" + START_CHARACTER, player_point);

		// 펫
		if(item_number == 6){
			EncryptedPlayerPrefs.SetInt("PET_FLAG_" + START_CHARACTER, 1);
		}

		Set_Label_Point(player_point.ToString());
	}

	/// <summary>
	/// Finds the label by tag rather than through `label_point`.
	/// </summary>
	void Set_Label_Point(string text){
		UILabel label = GameObject.FindWithTag("Shop_Point_LabelPoint").GetComponent<UILabel>();
		label.SetText(text);
	}

	public void Buy_Point(int _item_number){
		Debug.Log("============Buy_Point: " + _item_number);
		
		// The index is saved even when no items are loaded yet and the purchase is not started.
		item_number = _item_number;
		EncryptedPlayerPrefs.SetInt("BUY_ITEM_NUMBER", item_number);
		
		if(items == null){
			return;
		}
		else if(items.Length <= 0){
			return;
		}
		Unibiller.initiatePurchase(items[item_number]);
	}

	public void Button_Back(){
		// If no component on this object handles `Move_Scene`, nothing happens.
		gameObject.SendMessage("Move_Scene", "4Force Online Start Game", SendMessageOptions.DontRequireReceiver);
	}

}
