/*
 * Runs a one-line chat box: a submitted line has its markup stripped, any listed word masked with
 * asterisks, and is then shown locally in one colour and sent to the other players in another.
 * Remote calls add chat lines, join notices coloured by whether the newcomer shares the local
 * camp, and howl calls from one player. Start must run first, because it sets the keys the stored
 * user ID is read through, fills the word list and caches the UIInput and PhotonView that the
 * other methods use. Every local and received line goes into the same textList.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UIInput))]
[AddComponentMenu("NGUI/Examples/Chat Input")]
public class ChatInput : MonoBehaviour
{
	/// <summary>
	/// Receives every shown line; OnSubmit does nothing while it is null.
	/// </summary>
	public UITextList textList;				//Text List
    PhotonView photonView;
    UIInput mInput;

    /// <summary>
    /// Name put before every chat line and howl this client sends; it is read once in Start.
    /// </summary>
    string player_ID;
    /// <summary>
    /// Words to mask; Start fills them, replacing anything set in the Inspector. They are compared
    /// in lower case, so an entry may use any case.
    /// </summary>
    public string[] characters;

	void Start ()
	{
        // The keys are set before any EncryptedPlayerPrefs read, since the user ID lookup at the
        // end of Start goes through that class.
        EncryptedPlayerPrefs.keys = new string[21];
        EncryptedPlayerPrefs.keys[ 0] = "KEY_PLACEHOLDER_1";
        EncryptedPlayerPrefs.keys[ 1] = "KEY_PLACEHOLDER_2";     
        EncryptedPlayerPrefs.keys[ 2] = "KEY_PLACEHOLDER_3";      
        EncryptedPlayerPrefs.keys[ 3] = "KEY_PLACEHOLDER_4";    
        EncryptedPlayerPrefs.keys[ 4] = "KEY_PLACEHOLDER_5";
        EncryptedPlayerPrefs.keys[ 5] = "KEY_PLACEHOLDER_6";
        EncryptedPlayerPrefs.keys[ 6] = "KEY_PLACEHOLDER_7";
        EncryptedPlayerPrefs.keys[ 7] = "KEY_PLACEHOLDER_8";
        EncryptedPlayerPrefs.keys[ 8] = "KEY_PLACEHOLDER_9";
        EncryptedPlayerPrefs.keys[ 9] = "KEY_PLACEHOLDER_10";
        EncryptedPlayerPrefs.keys[10] = "KEY_PLACEHOLDER_11";
        EncryptedPlayerPrefs.keys[11] = "KEY_PLACEHOLDER_12";
        EncryptedPlayerPrefs.keys[12] = "KEY_PLACEHOLDER_13";
        EncryptedPlayerPrefs.keys[13] = "KEY_PLACEHOLDER_14";
        EncryptedPlayerPrefs.keys[14] = "KEY_PLACEHOLDER_15";
        EncryptedPlayerPrefs.keys[15] = "KEY_PLACEHOLDER_16";
        EncryptedPlayerPrefs.keys[16] = "KEY_PLACEHOLDER_17";
        EncryptedPlayerPrefs.keys[17] = "KEY_PLACEHOLDER_18";
        EncryptedPlayerPrefs.keys[18] = "KEY_PLACEHOLDER_19";
        EncryptedPlayerPrefs.keys[19] = "KEY_PLACEHOLDER_20";
        EncryptedPlayerPrefs.keys[20] = "KEY_PLACEHOLDER_21";

		// Entries in other scripts match only after ToLower, so "Mierda" is searched as "mierda".
		characters = new string[ ]
		{
			"fuck",
			"shit",
			"cunt",
			"crap",
			"damn",
			"bitch",
			"asshole",
			"dick",
			"sex",
			"pussy",
			"bollocks",
			"bastard",
			"frak",
			"suck",
			"stupid",
			"puto",
			"Maricón",
			"Pendejo",
			"Mierda",
			"Cabron",
			"Arschloch",
			"Blvde",
			"scheißegal",
			"Möpse",
			"Bloede",
			"Drogado",
			"Merda",
			"Заткнись",
			"иди на хуй",
			"соси хуй",
			"govno"
		};

		mInput = GetComponent<UIInput>();
		// Keeps the input label to a single line.
		mInput.label.maxLineCount = 1;
        photonView = GetComponent<PhotonView>();


        //---Player_ID---
        string user_id = EncryptedPlayerPrefs.GetString("USER_ID_" + (PlayerPrefs.GetInt("START_CHARACTER") - 1));
        // The key index is START_CHARACTER minus one, so a stored value of 1 reads "USER_ID_0".
        player_ID = user_id;
    }
    
	public void OnSubmit ()
	{
		if (textList != null)
		{
			// It's a good idea to strip out all symbols as we don't want user input to alter colors, add new lines, etc
			string text = NGUIText.StripSymbols(mInput.value);

			//Doesn't Empty String
			if ( !string.IsNullOrEmpty(text) )
			{
				Debug.Log("======================================");
				Debug.Log("OnSubmit: " + text);

				// Matching runs on the lower-cased copy. When any word is found, the masked copy
				// replaces the text, so "Oh DAMN" is sent as "oh ****", while a clean line keeps
				// its case.
				string text_Lower = text.ToLower();
				Debug.Log("text_Lower: " + text_Lower);
				Debug.Log("Search_String( text_Lower ): " + Search_String( text_Lower ) );

				//if "swear" word is, replace swear word -> "*"
				if( Search_String( text_Lower ) )
				{
					text = Replace_String( text_Lower );
				}

				//Add to Text List
				textList.Add( Set_Text_Color( true, text ) );

				//Set Text Box Value
				mInput.value = string.Empty;
				// Clearing and deselecting ends the edit. The remote call that follows targets
				// Others only, because this line was already added locally.
				mInput.isSelected = false;

				//RPC to Sync
				photonView.RPC( "SendChatMessage", PhotonTargets.Others, Set_Text_Color( false, text ) );
            }
		}
	}


    string Set_Text_Color( bool player_flag, string text )
    {
        string set_text;
        if( player_flag )
        {
            // NGUI colour tags: [55FFFF] starts a colour and [-] ends it, so the sender sees
            // "[55FFFF]wolf1: [-][FFFFFF]hi[-]".
            set_text = "[" + "55FFFF" + "]" + player_ID + ": [-]" + "[" +"FFFFFF" +"]" + text + "[-]";
        }
        else
        {
            // Receivers see the sender's name in orange; the message text is white in both cases.
            set_text = "[" + "FF8A00" + "]" + player_ID + ": [-]" + "[" +"FFFFFF" +"]" + text + "[-]";
        }

        return set_text;
    }

    
    void Send_Howl_Message( PhotonPlayer target )
    {
		// Runs Net_Wolf_Howl on the given player only, passing this client's ID as the caller.
		photonView.RPC( "Net_Wolf_Howl", target, player_ID );
    }
    
    
    public void Send_Join_Message( string text )
	{
        // Sends the local camp with the text, so each receiver can compare it with its own camp in
        // JoinWolfMessage.
        int start_character = PlayerPrefs.GetInt("START_CHARACTER") - 1;
        int camp = PlayerPrefs.GetInt("DATA_CAMP_" + start_character);
        photonView.RPC( "JoinWolfMessage", PhotonTargets.Others, text, camp );
    }

    
    bool Search_String( string text )
    {
        // Stops at the first entry found anywhere in the text as a substring; an empty list
        // returns false.
        bool search = false;

        for( int i = 0; i < characters.Length; i ++ )
        {
            search = text.Contains( characters[i].ToLower() );
            if( search )
            {
                break;
            }
        }

        return search;
    }

    
    string Replace_String( string text )
    {
        string replaceStr = text;

        for (int i = 0; i < characters.Length; i++)
        {
            // Each word is replaced in the result of the previous pass, so every occurrence of
            // every listed word is masked.
            replaceStr = Check_Replace( replaceStr, characters[i].ToLower() );
        }

        return replaceStr;
    }


    string Check_Replace( string compare_0, string compare_1 )
    {
        string str = null;
        // Builds one asterisk per character of the word, so "damn" gives "****"; str starts null,
        // and appending to null yields "*".
        for (int i = 0; i < compare_1.Length; i++ )
        {
            str += "*";
        }

        return compare_0.Replace( compare_1, str );
    }
    

    [PunRPC]
    void JoinWolfMessage( string ID, int blood )
    {
        int start_character = PlayerPrefs.GetInt("START_CHARACTER") - 1;
        int camp = PlayerPrefs.GetInt("DATA_CAMP_" + start_character);
        // A sender in the same camp as the local player gets a yellow notice; any other camp gets
        // a red one.
        if (camp == blood)
        {
            ID = "[" + "FFE400" + "]" + ID + " Joined" + "[-]";
        }
        else
        {
            ID = "[" + "FF0000" + "]" + ID + " Joined" + "[-]";
        }

        textList.Add(ID);
    }
    
    
    //On Wolf Howling
	[PunRPC]
	void Net_Wolf_Howl( string howl_player )
	{
		Howl_String howl_String = null;
		GameObject howl_Object = GameObject.Find ("Howl_String");
		if (howl_Object) 
        {
			howl_String = howl_Object.GetComponent<Howl_String>();
		}

        string text = null;

        // The message depends only on the receiver's system language.
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            text = "동료가 부르고 있습니다."; 
        }
        else
        {
            text = "Your companion is calling you."; 
        }

        // Puts the caller's ID in square brackets before the message, all in yellow.
        text = "[" + "FFE400" + "]" + "[" + howl_player + "] " + text + "[-]";
        textList.Add(text);
    }
    

    /// <summary>
    /// Called by OnSubmit on the other clients; the text already carries the sender's colour
    /// markup, so it is added unchanged.
    /// </summary>
    [PunRPC]
    void SendChatMessage( string text, PhotonMessageInfo info )
	{
        //Add to Text List
        textList.Add(text);
	}
}
