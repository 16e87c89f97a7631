/*
 * Keeps a friend list as a "/"-separated string in PlayerPrefs, shows it in a reusable NGUI grid,
 * and searches Photon for which friends are online and in which room. Photon keeps clients with
 * different app versions apart, so the search connects once per entry of appVersion, with the
 * stored server version appended. Button_Refresh resets appVersion_cur and calls
 * Create_FriendInfo, which allocates the per-friend result arrays and calls Connect_Server. Each
 * connection goes on through OnJoinedLobby, which calls FindFriends, and OnUpdatedFriendList,
 * which records results and calls Connect_Server again, until the index passes the end of the
 * list. Adding or deleting a friend rewrites the stored string and updates the grid.
 */
using System;
using UnityEngine;


public class Friend_List : MonoBehaviour {
				//UIReuseGrid 의 객체값을 저장할 변수
				private UIReuseGrid grid;

                private string appID = "YOUR_PHOTON_APP_ID";
				/// <summary>
				/// Host and port passed to PhotonNetwork.ConnectToMaster for every app version
				/// searched.
				/// </summary>
				public string server = "app-us.exitgamescloud.com";
				public int port = 5055;

                /// <summary>
                /// Photon app-version names, one per map or boss room, searched in order; the first
                /// nine are normal maps, and the rest come in groups of four (normal, hard,
                /// normal_private, hard_private) per boss.
                /// </summary>
                public string[] appVersion;

                /// <summary>
                /// Index of the next appVersion entry to connect with; Connect_Server increments it
                /// after each connect, so it is one ahead of the version being searched.
                /// </summary>
                public int appVersion_cur;
                public UILabel label_server_state;

                /// <summary>
                /// Stored friend IDs in saved order; the friendInfo_* arrays below are parallel to
                /// it and sized from it.
                /// </summary>
                public string[] friend_list;
                public string[] friendInfo_onoffline;
                public string[] friendInfo_room;
                public string[] friendInfo_appVersion;
                public string[] friendInfo_appVersion_scene;

			    /// <summary>
			    /// The appVersion entry of the current connection; OnUpdatedFriendList copies it
			    /// into the results of friends found in a room.
			    /// </summary>
			    public string appVersion_now;

                public GameObject button_refresh;
				public GameObject button_add;

                /// <summary>
                /// Set to true while a search chain is running and back to false when
                /// Connect_Server reaches the end of appVersion.
                /// </summary>
                public bool  proccessing_flag = false;

				public UILabel searchID_Label;

                /// <summary>
                /// Number of friends reported online in the latest OnUpdatedFriendList pass.
                /// </summary>
                private int search_count;

                public UILabel label_progress;

                public UISlider slider;

                /// <summary>
                /// Sum of countOfPlayersInRooms over every lobby joined in this search; shown in
                /// the status label and reset to 0 when the search ends.
                /// </summary>
                public int player_count;

				/// <summary>
				/// Builds the version list, uses the device identifier as both the Photon player
				/// name and the authentication user ID, so friends find this device by that ID, and
				/// then fills the grid from storage.
				/// </summary>
				void  Start (){
						// Check_Boss_Level turns an index here into a boss group with (index - 9)
						// / 4, so inserting or reordering entries shifts which level rule applies
						// to each boss.
						appVersion = new string[] { 
								//Normal
								"4Force Online Barbarian's Wood",
								"4Force Online Combat Filed",
								"4Force Online Dwarf's Town",
								"4Force Online Fishing",
								"4Force Online Fishing Combat",
								"4Force Online Great wildness",
								"4Force Online knights's field",
								"4Force Online Troll's Stone",
								"4Force Online Voiceless Forest",
								
								//BOSS
								//자유의숲
								"4Force Online Map Boss 3 Jungle_normal_WEREWOLF",
								"4Force Online Map Boss 3 Jungle_hard_WEREWOLF",
								"4Force Online Map Boss 3 Jungle_normal_private_WEREWOLF",
								"4Force Online Map Boss 3 Jungle_hard_private_WEREWOLF",
								
								"4Force Online Map Boss 3 Jungle_normal_DRAGONIDE",
								"4Force Online Map Boss 3 Jungle_hard_DRAGONIDE",
								"4Force Online Map Boss 3 Jungle_normal_private_DRAGONIDE",
								"4Force Online Map Boss 3 Jungle_hard_private_DRAGONIDE",
								
								//호수의 여정
								"4Force Online Map Boss 2 Water_normal_EVIL_WATCHER",
								"4Force Online Map Boss 2 Water_hard_EVIL_WATCHER",
								"4Force Online Map Boss 2 Water_normal_private_EVIL_WATCHER",
								"4Force Online Map Boss 2 Water_hard_private_EVIL_WATCHER",

								//대지의 땅
								"4Force Online Map Boss 1 Wildland Lava_normal_Hellhound",
								"4Force Online Map Boss 1 Wildland Lava_hard_Hellhound",
								"4Force Online Map Boss 1 Wildland Lava_normal_private_Hellhound",
								"4Force Online Map Boss 1 Wildland Lava_hard_private_Hellhound",

								"4Force Online Map Boss 0 Wildland_normal_MUMMY",
								"4Force Online Map Boss 0 Wildland_hard_MUMMY",
								"4Force Online Map Boss 0 Wildland_normal_private_MUMMY",
								"4Force Online Map Boss 0 Wildland_hard_private_MUMMY",

								"4Force Online Map Boss 0 Wildland_normal_ogre",
								"4Force Online Map Boss 0 Wildland_hard_ogre",
								"4Force Online Map Boss 0 Wildland_normal_private_ogre",
								"4Force Online Map Boss 0 Wildland_hard_private_ogre",

								//자유의숲
								"4Force Online Map Boss 3 Jungle_normal_TREE_ENT",
								"4Force Online Map Boss 3 Jungle_hard_TREE_ENT",
								"4Force Online Map Boss 3 Jungle_normal_private_TREE_ENT",
								"4Force Online Map Boss 3 Jungle_hard_private_TREE_ENT",

								//대지의 땅
								"4Force Online Map Boss 1 Wildland Lava_normal_VAMPIRE",
								"4Force Online Map Boss 1 Wildland Lava_hard_VAMPIRE",
								"4Force Online Map Boss 1 Wildland Lava_normal_private_VAMPIRE",
								"4Force Online Map Boss 1 Wildland Lava_hard_private_VAMPIRE",
								
								"4Force Online Map Boss 0 Wildland_normal_TROLL",
								"4Force Online Map Boss 0 Wildland_hard_TROLL",
								"4Force Online Map Boss 0 Wildland_normal_private_TROLL",
								"4Force Online Map Boss 0 Wildland_hard_private_TROLL",

								"4Force Online Map Boss 0 Wildland_normal_skeleton",
								"4Force Online Map Boss 0 Wildland_hard_skeleton",
								"4Force Online Map Boss 0 Wildland_normal_private_skeleton",
								"4Force Online Map Boss 0 Wildland_hard_private_skeleton",

								"4Force Online Map Boss 0 Wildland_normal_CYCLOP",
								"4Force Online Map Boss 0 Wildland_hard_CYCLOP",
								"4Force Online Map Boss 0 Wildland_normal_private_CYCLOP",
								"4Force Online Map Boss 0 Wildland_hard_private_CYCLOP",
								
								"4Force Online Map Boss 1 Wildland Lava_normal_gargoyle",
								"4Force Online Map Boss 1 Wildland Lava_hard_gargoyle",
								"4Force Online Map Boss 1 Wildland Lava_normal_private_gargoyle",
								"4Force Online Map Boss 1 Wildland Lava_hard_private_gargoyle",

								//용암 평원
								"4Force Online Map Boss 4 Lava_normal_CERBERUS",
								"4Force Online Map Boss 4 Lava_hard_CERBERUS",
								"4Force Online Map Boss 4 Lava_normal_private_CERBERUS",
								"4Force Online Map Boss 4 Lava_hard_private_CERBERUS",

								//대지의 땅
								"4Force Online Map Boss 0 Wildland_normal_CHIMERA",
								"4Force Online Map Boss 0 Wildland_hard_CHIMERA",
								"4Force Online Map Boss 0 Wildland_normal_private_CHIMERA",
								"4Force Online Map Boss 0 Wildland_hard_private_CHIMERA",

								//용암 평원
								"4Force Online Map Boss 4 Lava_normal_Demon",
								"4Force Online Map Boss 4 Lava_hard_Demon",
								"4Force Online Map Boss 4 Lava_normal_private_Demon",
								"4Force Online Map Boss 4 Lava_hard_private_Demon",

								//호수의 여정
								"4Force Online Map Boss 2 Water_normal_fishman",
								"4Force Online Map Boss 2 Water_hard_fishman",
								"4Force Online Map Boss 2 Water_normal_private_fishman",
								"4Force Online Map Boss 2 Water_hard_private_fishman",

								//대지의 땅
								"4Force Online Map Boss 0 Wildland_normal_GOLEM",
								"4Force Online Map Boss 0 Wildland_hard_GOLEM",
								"4Force Online Map Boss 0 Wildland_normal_private_GOLEM",
								"4Force Online Map Boss 0 Wildland_hard_private_GOLEM",

								"4Force Online Map Boss 1 Wildland Lava_normal_Cave_Monster",
								"4Force Online Map Boss 1 Wildland Lava_hard_Cave_Monster",
								"4Force Online Map Boss 1 Wildland Lava_normal_private_Cave_Monster",
								"4Force Online Map Boss 1 Wildland Lava_hard_private_Cave_Monster",

								"4Force Online Map Boss 1 Wildland Lava_normal_wyvern",
								"4Force Online Map Boss 1 Wildland Lava_hard_wyvern",
								"4Force Online Map Boss 1 Wildland Lava_normal_private_wyvern",
								"4Force Online Map Boss 1 Wildland Lava_hard_private_wyvern",

								"4Force Online Map Boss 1 Wildland Lava_normal_CYCLOP_big",
								"4Force Online Map Boss 1 Wildland Lava_hard_CYCLOP_big",
								"4Force Online Map Boss 1 Wildland Lava_normal_private_CYCLOP_big",
								"4Force Online Map Boss 1 Wildland Lava_hard_private_CYCLOP_big",

								//용암 평원
								"4Force Online Map Boss 4 Lava_normal_bullhound",
								"4Force Online Map Boss 4 Lava_hard_bullhound",
								"4Force Online Map Boss 4 Lava_normal_private_bullhound",
								"4Force Online Map Boss 4 Lava_hard_private_bullhound",

								//설원지대
								"4Force Online Map Boss 5 Snow_normal_Snow_queen",
								"4Force Online Map Boss 5 Snow_hard_Snow_queen",
								"4Force Online Map Boss 5 Snow_normal_private_Snow_queen",
								"4Force Online Map Boss 5 Snow_hard_private_Snow_queen",
								
								//용암 평원
								"4Force Online Map Boss 4 Lava_normal_Hellhound_Boss",
								"4Force Online Map Boss 4 Lava_hard_Hellhound_Boss",
								"4Force Online Map Boss 4 Lava_normal_private_Hellhound_Boss",
								"4Force Online Map Boss 4 Lava_hard_private_Hellhound_Boss"
                        };

						// The value set here is the ID other players must enter to add this player
						// as a friend.
						PhotonNetwork.playerName = SystemInfo.deviceUniqueIdentifier;
						PhotonNetwork.AuthValues = new AuthenticationValues ();
						PhotonNetwork.AuthValues.UserId = PhotonNetwork.playerName;


						// The grid must exist before Create_Data runs, because Create_Data adds
						// cells to it.
						grid = GetComponentInChildren<UIReuseGrid>();

						Create_Data();
                }


				/// <summary>
				/// Splits the stored list and adds one grid cell per non-blank ID, numbering cells
				/// from 0 in saved order; for example "a//b" gives cells a as 0 and b as 1.
				/// </summary>
				void Create_Data()
                {
                        string friend_list_string = PlayerPrefs.GetString("FRIEND_LIST");
                        // An empty stored string splits into one empty element, which the blank
                        // check in the loop skips.
                        friend_list = friend_list_string.Split('/');

						Debug.Log("friend_list.Length: " + friend_list.Length);
                        Debug.Log("grid.MaxCellData: " + grid.MaxCellData);
                        int friend_number = 0;
                        foreach (string text in friend_list)
                        {
							if (text.Trim().Length == 0)
                                continue;

                            ItemCellData data = new ItemCellData();
                            // Index counts only the cells actually added, so blank entries leave
                            // no gaps.
                            data.Index = friend_number++;
                            data.player_id = text;
                            grid.AddItem(data,false);
                        }
						// Cells are added with false and refreshed once here, after the loop.
						grid.UpdateAllCellData();


						//새로고침 버튼은 친구가 있을때만 켜지도록
                        if (grid.MaxCellData <= 0)
                        {
                            button_refresh.SetActive(false);
                        }

                }



				/// <summary>
				/// Resets the search result arrays to the current stored list and, when
				/// connect_flag is true, starts the connection chain; with an empty grid it only
				/// hides the refresh button.
				/// </summary>
				void Create_FriendInfo(bool connect_flag)
				{
	                        if(grid.MaxCellData == 0)
	                        {
	                            button_refresh.SetActive(false);
	                            return;
	                        }
	                        
	                        button_refresh.SetActive(true);


							// The list is read again from storage because adding or deleting a
							// friend changes it before this is called.
							string friend_list_string = PlayerPrefs.GetString("FRIEND_LIST");
							friend_list = friend_list_string.Split('/');


		                        // New arrays discard the results of any earlier search; entries
		                        // stay null until a friend is reported.
		                        friendInfo_onoffline = new string[friend_list.Length];
		                        friendInfo_room = new string[friend_list.Length];
		                        friendInfo_appVersion = new string[friend_list.Length];
								friendInfo_appVersion_scene = new string[friend_list.Length];

						// Add and delete pass false, so the arrays are resized but no network
						// search starts.
						if(connect_flag)
						{
							Connect_Server();
						}
				}

				//서버에 appVersion에 해당하는 방 불러옴
				void Connect_Server()
				{
	                    // Each app version needs a separate connection, so any existing one is
	                    // closed before the next ConnectToMaster.
	                    if(PhotonNetwork.connected == true)
	                    {
	                            PhotonNetwork.Disconnect();
	                    }

						// Past the last version the search is over: friends never reported online
						// (still null) become "offline", the buttons come back, the slider is set
						// to full and player_count is cleared for the next search.
						if(appVersion_cur >= appVersion.Length)
						{
								Debug.Log("Connect_Server END: " + appVersion_cur);
		                        appVersion_cur = 0;
		                            for(int i = 0; i < friendInfo_onoffline.Length; i ++)
		                            {
		                                if(friendInfo_onoffline[i] != "online")
		                                {
		                                    friendInfo_onoffline[i] = "offline";
		                                }
		                            }

		                            // player_count is written into the label before it is reset
		                            // below.
		                            label_server_state.text = player_count + " " + "completed search";

		                            button_refresh.SetActive(true);
		                            button_add.SetActive(true);
		                            proccessing_flag = false;
		                            slider.value = 1.0f;

		                            player_count = 0;
						}
						else
						{
								// Refresh and add stay hidden while the chain runs, so neither can
								// start a second search or resize the arrays mid-search.
								button_refresh.SetActive(false);
								button_add.SetActive(false);
								appVersion_now = appVersion[appVersion_cur];

								// Platforms other than the three checked keep 0 as the version.
								float server_version = 0;
								if(Application.platform == RuntimePlatform.Android)
								{
										server_version = EncryptedPlayerPrefs.GetFloat("SERVER_VERSION_ANDROID");
								}
								else if(Application.platform == RuntimePlatform.IPhonePlayer)
								{
										server_version = EncryptedPlayerPrefs.GetFloat("SERVER_VERSION_IOS");
								}
								else if(Application.platform == RuntimePlatform.OSXEditor)
								{
										server_version = EncryptedPlayerPrefs.GetFloat("SERVER_VERSION_ANDROID");
								}

								// For example, "4Force Online Fishing" with a stored version of
								// 1.5 gives an app version of "4Force Online Fishing" plus "_1.5".
								string appVersion_now_cur = appVersion_now + "_" + server_version;
								Debug.Log("appVersion_now_cur: " + appVersion_now_cur);
								PhotonNetwork.ConnectToMaster(server, port, appID, appVersion_now_cur);
		                        // The increment comes after the connect call, which is why
		                        // Check_Boss_Level subtracts one to find the version being
		                        // searched.
		                        appVersion_cur ++;
		                        proccessing_flag = true;
		                        Debug.Log("slider.value: " + ((float)appVersion_cur / (float)appVersion.Length));
		                        // Progress is the count of versions started over the total; the
		                        // first connect of the 101 entries gives about 0.0099, which the
		                        // label below shows as 0%.
		                        slider.value = (float)appVersion_cur / (float)appVersion.Length;
						}

                        // The cast truncates, so a slider value of 0.999 shows as 99%.
                        label_progress.text = (int)(slider.value * 100) + "%";

				}

				// 1 : Unity Event OnJoinedLobby() is called by Unity after you successfully joined the lobby
				void OnJoinedLobby() {
						Debug.Log ("countOfPlayers=================== " + PhotonNetwork.countOfPlayers);
						Debug.Log ("countOfPlayersInRooms=================== " + PhotonNetwork.countOfPlayersInRooms);
						Debug.Log ("friend_list=================== " + friend_list.Length);

					        // 2 : call FindFriends with the current friendList
						    PhotonNetwork.FindFriends (friend_list);

						    // Adds the in-room player count of each lobby joined, so the total
						    // grows with every version searched.
						    player_count +=PhotonNetwork.countOfPlayersInRooms;
				}

				// 3 : after you called FindFriends, Unity calls OnUpdatedFriendList every time you get up-to-date information
				public void OnUpdatedFriendList() {
						Debug.Log ("OnUpdatedFriendList is called when the list PhotonNetwork.Friends is refreshed.");
						// friend_cur indexes the parallel arrays in the order
						// PhotonNetwork.Friends yields entries, and they are matched against
						// friend_list by that position.
						if (PhotonNetwork.Friends != null) {
								int friend_cur = 0;
                                        // Counts online friends for this version only; a friend
                                        // marked online in an earlier version stays "online" in
                                        // the array.
                                        search_count = 0;
								foreach (FriendInfo friend in PhotonNetwork.Friends) {

										if (friend.IsOnline) {
                                                friendInfo_onoffline[friend_cur] = "online";
                                                search_count ++;
                                        }

										bool search_flag = true;
										//친구목록 검색시 보스는 플레이어의 점수가 low여도 검색되므로 보스 검색접근권한을 추가함.
										search_flag = Check_Boss_Level();
										// Room data is written only if the player's grade passes
										// the boss rule for this version; a normal map always
										// passes.
										if (friend.IsInRoom && search_flag) {
												friendInfo_room[friend_cur] = friend.Room;
												friendInfo_appVersion[friend_cur] = appVersion_now;

												// The scene name is the part before the first
												// underscore, for example "4Force Online Map Boss 3
												// Jungle" from "4Force Online Map Boss 3
												// Jungle_normal_WEREWOLF"; a normal map name has no
												// underscore and is kept whole.
												string[] appVersion_now_number = appVersion_now.Split('_');
												if(appVersion_now_number.Length > 0)
												{
													friendInfo_appVersion_scene[friend_cur] = appVersion_now_number[0];
												}
										}

										friend_cur ++;
								}

						}

						//모든 친구가 검색되면 다음 검색을 건너뜀
                        if(search_count >= friend_list.Length)
                        {
								// Setting the index to the end makes the next Connect_Server call
								// take the finish branch; for example, with three stored friends
								// all online, the remaining versions are skipped.
								appVersion_cur = appVersion.Length;
                        }
						Connect_Server();

				}

				/// <summary>
				/// Returns whether the player's grade meets the level for the boss group of the
				/// version being searched; normal maps and out-of-range indexes return true.
				/// </summary>
				bool Check_Boss_Level()
				{
						bool search_flag = true;

						//Connect_Server has already moved appVersion_cur past the searched appVersion_now
						if(9 > appVersion_cur - 1)//보스모드가 아닐때
						{
								return true;
						}
						if(appVersion_cur - 1 >= appVersion.Length)//appVersion_cur 범위 초과
						{
								return true;
						}


						Debug.Log("appVersion_cur: " + appVersion_cur);
						// Removes the one-step lead and the nine normal maps; for example,
						// appVersion_cur 14 means index 13, the first DRAGONIDE entry, giving 4
						// here and group 1 after the division.
						int appVersion_cur_temp = appVersion_cur - 1 - 9;
						Debug.Log("0_appVersion_cur: " + appVersion_cur_temp);
						// Integer division maps the four variants of one boss to the same group,
						// so group 1 reads a level of 3 from the table below.
						appVersion_cur_temp = appVersion_cur_temp / 4;
						Debug.Log("1_appVersion_cur: " + appVersion_cur_temp);


						// One required grade per boss group, in the order the groups appear in
						// appVersion: 23 entries for the 23 groups.
						int[] boss_level = {0, 3, 4, 5, 6, 7, 8, 9, 10, 13, 15, 18, 20, 23, 25, 28, 30, 33, 35, 40, 45, 50, 60};

						// The save slot is stored as START_CHARACTER minus one, and the grade is
						// read from the encrypted key for that slot.
						int data_save_slot = PlayerPrefs.GetInt("START_CHARACTER") - 1;
						int player_grade = EncryptedPlayerPrefs.GetInt("PLAYER_GRADE_" + data_save_slot);

						if (player_grade >= boss_level[appVersion_cur_temp])
						{
								search_flag = true;
						}
						else
						{
								search_flag = false;
						}

						return search_flag;
				}

				//상태 레이블
				void Update ()
				{
                        // No status text is written while disconnected, so the label keeps its
                        // last value, such as the completion message.
                        if (PhotonNetwork.connectionState == ConnectionState.Disconnected)
                        {
                            return;
                        }
				
                        // Shows the running player total and Photon's detailed connection state
                        // during the search.
                        label_server_state.text = player_count + " " + PhotonNetwork.connectionStateDetailed.ToString();	
				}

        /// <summary>
        /// 친구목록에서 나가기
        /// </summary>
        public void Button_Back()
        {
			// Disconnects first so that no search callbacks run after the scene change starts.
			PhotonNetwork.Disconnect();
            string prev_scene = PlayerPrefs.GetString("MOVE_SCENE_PREV");
            Debug.Log("MOVE_SCENE_PREV: " + prev_scene);
            // An empty or missing previous scene, or the start screen itself, goes back to the
            // start screen.
            if (prev_scene == null || prev_scene == string.Empty || prev_scene == "4Force Online Start Game")
            {
                Camera.main.SendMessage("Move_Scene", "4Force Online Start Game", SendMessageOptions.DontRequireReceiver);
				return;
            }

						// Otherwise the player returns to the home map of the camp saved for the
						// active slot; a camp value outside 0 to 3 leaves the scene unchanged.
						int data_save_slot = PlayerPrefs.GetInt("START_CHARACTER") - 1;
						Debug.Log("data_save_slot: " + data_save_slot);
						int PLAYER_CAMP = PlayerPrefs.GetInt("DATA_CAMP_" + data_save_slot);
						Debug.Log("PLAYER_CAMP: " + PLAYER_CAMP);

						if(PLAYER_CAMP == 0)// the Barbarians camp
						{
								Camera.main.SendMessage("Move_Scene", "4Force Online Barbarian's Wood", SendMessageOptions.DontRequireReceiver);
						}
						else if(PLAYER_CAMP == 1)// the dwarfs camp
						{
								Camera.main.SendMessage("Move_Scene", "4Force Online Dwarf's Town", SendMessageOptions.DontRequireReceiver);
						}
						else if(PLAYER_CAMP == 2)// the knights camp
						{
								Camera.main.SendMessage("Move_Scene", "4Force Online knights's field", SendMessageOptions.DontRequireReceiver);
						}
						else if(PLAYER_CAMP == 3)// the orcs camp
						{
								Camera.main.SendMessage("Move_Scene", "4Force Online Troll's Stone", SendMessageOptions.DontRequireReceiver);
						}
        }

		/// <summary>
		/// Adds the typed ID to storage and to the grid unless it is already present, then clears
		/// the input field in every case.
		/// </summary>
		public void Button_FriendADD()
		{
				if(!String.IsNullOrEmpty(searchID_Label.text))
				{
					//PlayerPrefs : 친구목록 저장
				    string friend_list_string = PlayerPrefs.GetString("FRIEND_LIST");
				    Debug.Log("Button_Friend : " + friend_list_string.Contains(searchID_Label.text));

				    // Wrapping both sides in "/" matches whole IDs only; for example, "ab" is not
				    // treated as present in "abc/x", while a plain Contains would match it.
				    if(("/" + friend_list_string + "/").Contains("/" + searchID_Label.text + "/") == false)
				    {
                            // The first friend is stored without a leading separator, so the
                            // stored form stays "a/b/c".
                            if(friend_list_string == null || friend_list_string == string.Empty)
                            {
                                friend_list_string = searchID_Label.text;
                            }
                            else
                            {
                                friend_list_string = friend_list_string + "/" + searchID_Label.text;
                            }
                            PlayerPrefs.SetString("FRIEND_LIST", friend_list_string);


                            //UIReuseGrid 에 데이터 추가
							ItemCellData data = new ItemCellData();
							// The new cell takes the current cell count as its index, which comes
							// after the existing cells numbered from 0.
							data.Index = grid.MaxCellData;
							data.player_id = searchID_Label.text;
                            // Unlike Create_Data, the cell is added with true, because no batch
                            // refresh follows.
                            grid.AddItem(data, true);

							//친구정보표시
							Create_FriendInfo(false);
				    }

					//텍스트 입력칸 초기화
					searchID_Label.text = string.Empty;

				}
	    }

        //UIReuseGrid 에서 CellData 를 지우려면
        public void Delete_Friend(IReuseCellData CellData)
        {
					// Removes the cell, then the ID from storage, then resizes the result arrays.
					grid.RemoveItem(CellData, true);
					// Wrapping in "/" removes whole IDs only; for example, deleting b from "a/b/c"
					// turns "/a/b/c/" into "/a/c/".
					string friend_list_string = ("/" + PlayerPrefs.GetString("FRIEND_LIST") + "/").Replace("/" + ((ItemCellData)CellData).player_id + "/", "/");
					// Trimming the outer separators stores "a/c", the same form Button_FriendADD
					// writes.
					PlayerPrefs.SetString("FRIEND_LIST", friend_list_string.Trim('/'));

					//친구정보표시
                    Create_FriendInfo(false);
        }


				//새로고침 버튼
				public void Button_Refresh()
				{
						// Each refresh restarts the search from the first app version.
						button_refresh.SetActive(false);
						//친구정보 표시
						appVersion_cur = 0;
						Create_FriendInfo(true);
				}


			// 0 : Unity 4.0 and above provide OnApplicationPause(bool pauseStatus)
			// PUN uses this instead of the deprecated MonoBehaviour.OnApplicationPause(bool pause)
			// so if you use that version, replace the callback
			void OnApplicationPause(bool pauseStatus) {
				// Only pausing disconnects; resuming does not reconnect, so a new search needs
				// another refresh.
				if (pauseStatus) {
						// this callback also gets called, when you focus another app without closing this one (win 8 for example)
                    if(PhotonNetwork.connectionState != ConnectionState.Disconnected)//연결이 끊어진 상태가 아닐때
                    {
                            PhotonNetwork.Disconnect();		
                    }
				}
			}
}
