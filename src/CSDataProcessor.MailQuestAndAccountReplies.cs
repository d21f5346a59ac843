using UnityEngine;


using System;
using System.Globalization;

public partial class CSDataProcessor : BaseObject {
	
	// 친구 요청
	private void Process_FriendRegistration(RecvPacket packet) {
		int iTmp=int.Parse(packet.Read());
		
		if(iTmp==1) {	// 친구 요청 성공
			int iUserSN=int.Parse(packet.Read());
            string UserNickName = packet.Read();

            DataManager.Instance().m_GameFriendList.AddSendFriend(iUserSN, UserNickName);

            if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.active == true) ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.GetComponent<UIEHPopupFriends>().On_Request();
        } else if(iTmp==-1) {	// 게임데이터 없음
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25202, 0), null, false);
        } else if(iTmp==-2) {	// 동일한 친구
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25203, 0), null, false);
        } else if(iTmp==-3) {	// 이미 보낸 친구
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25204, 0), null, false);
        } else if(iTmp==-4) {	// 친구 꽉참
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25205, 0), null, false);
        } else if(iTmp==-5) {	// 일일발송 제한
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25206, 0), null, false);
		}
	}

	// 우편 리스트 정보
	private void Process_MailList(RecvPacket packet)
	{
		int result=int.Parse(packet.Read());

		if(result==1) {
			DataManager.Instance().m_MyMailList.Init();
			
			int count1=int.Parse(packet.Read());
			
			for(int i=0;i<count1;i++) {
				MyMailList.MailItemInfo minfo=new MyMailList.MailItemInfo();
				
				minfo.Index		= int.Parse(packet.Read());		// idx
				minfo.Sender	= packet.Read();				// str 보낸사람
				minfo.Contents	= packet.Read();				// str 메세지
				
				minfo.AppendData1=int.Parse(packet.Read());		// int 첨부
				minfo.AppendData2=int.Parse(packet.Read());		// int 첨부
				minfo.AppendData3=int.Parse(packet.Read());		// int 첨부
				minfo.IsEventType=int.Parse(packet.Read());		// int 이벤트
				minfo.EventIdx=int.Parse(packet.Read());		// int 이벤트
				
				minfo.SendTime=double.Parse(packet.Read(), CultureInfo.InvariantCulture);		// datetime

				DataManager.Instance().m_MyMailList.AddItem(minfo);
			}

			if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_MailBox != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_MailBox.activeInHierarchy == true) {
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_MailBox.GetComponent<UIEHPopupMailBox>().RefreshList();
            } else if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.activeSelf == true) {
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetMailNewAlarm();
			}
			
			
			DataManager.Instance().RecvMailList();
		} else {
			
		}
	}

	// 우편 보내기
	private void Process_SendMail(RecvPacket packet)
	{
		int iTmp=int.Parse(packet.Read());
		
		if(iTmp==1) {
			
		} else {
			
		}
	}

	// 우편 삭제
	private void Process_DelMail(RecvPacket packet)
	{
		int iTmp=int.Parse(packet.Read());
		
		if(iTmp==1) {
			// 우편 삭제
			
		} else {
			
		}
    }

    private void Process_CheckAchieveID(RecvPacket packet)
    {
        int result = int.Parse(packet.Read());

        if(result == 1) {
            int UserSN = int.Parse(packet.Read());
            int Crypnt = int.Parse(packet.Read());

            ObjectManagerScript.LoginManagerScript.CheckAchieveIDResult(UserSN, Crypnt);
        } else {
            ObjectManagerScript.LoginManagerScript.CheckAchieveIDResult(-1, 0);
        }
    }

    private void Process_SetGooglePlayID(RecvPacket packet)
	{
		int iTmp=int.Parse(packet.Read());
		
		if(iTmp==1) {
			
		} else {
			
		}
	}

    private void Process_SetGameCenterID(RecvPacket packet)
	{
		int iTmp=int.Parse(packet.Read());
		
		if(iTmp==1) {
			
		} else {
			
		}
	}

	// 도감 완성 보상
	private void Process_GunBookCompleteBonus(RecvPacket packet)
	{
        int iTmp = int.Parse(packet.Read());

        if(iTmp == 1) {
            int CompleteType = int.Parse(packet.Read());

            ItemDataParsor iparse = new ItemDataParsor();
            iparse.Process_ItemInfo(packet, true);

            DataManager.Instance().m_MyUserInfo.UpdateGunBookBonusInfo(CompleteType);
        } else {
			
		}
	}
	
	// 이벤트 리스트
	private void Process_GameEventList(RecvPacket packet)
	{
		int result=int.Parse(packet.Read());
		
		if(result==1) {
			// 데이리 퀘스트
			// 이벤트 미션
			int Count1=int.Parse(packet.Read());
			
			// 데이리 퀘스트
			Process_GameEventList2(Count1, packet);
			
			int Count2=int.Parse(packet.Read());

			// 이벤트 미션
			Process_GameEventList2(Count2, packet);
		} else {
			
		}
	}
	
	private void Process_GameEventList2(int Type, RecvPacket packet)
	{
		if(Type==0) {	// 데이리 퀘스트
			Process_DayQuestList(packet);
		} else if(Type==1) {	// 이벤트 미션
			Process_EventMission(packet);
		}
	}
	
	private void Process_DayQuestList(RecvPacket packet)
	{
		int count=int.Parse(packet.Read());
		
		for(int i=0;i<count;i++) {
			
		}
		
		int countpage=int.Parse(packet.Read());
	}
	
	private void Process_EventMission(RecvPacket packet)
	{
		int count=int.Parse(packet.Read());
		
		for(int i=0;i<count;i++) {
			
		}
		
		int countpage=int.Parse(packet.Read());
	}

	// 데이리 퀘스트 갱신
	private void Process_UpdateDayQuest(RecvPacket packet)
	{
		int result=int.Parse(packet.Read());
		
		if(result==1) {
			int iTmp=int.Parse(packet.Read());
			if(iTmp==1) {
				GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.UpdateQuestDayReset();
			}
			
			int count=int.Parse(packet.Read());
			for(int i=0;i<count;i++) {
				int iType=int.Parse(packet.Read());
				int iRecord=int.Parse(packet.Read());
				
				GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.UpdateQuestDayRecord((MyQuestList.QuestType)iType, iRecord);
			}
			
			// 퀘스트 totalrecord
			count=int.Parse(packet.Read());
			
			for(int i=0;i<count;i++) {
				int iType=int.Parse(packet.Read());
				int iRecord=int.Parse(packet.Read());
				
				GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.UpdateQuestTotalRecord((MyQuestList.QuestType)iType, iRecord);
			}
			
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.RefreshRecord();
			
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.activeSelf == true) {
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetQuestStatus();
			}
		} else {
			
		}
	}
	
	// 주간 보상 응답
	private void Process_GetWeekReward(RecvPacket packet)
	{
		int iTmp=int.Parse(packet.Read());

		if(iTmp==1) {	// 성공
            MyRewardInfo.WeekRankBonus info = new MyRewardInfo.WeekRankBonus();

            info.Rank	= int.Parse(packet.Read());					//@nResult INT 등수
            info.Score	= int.Parse(packet.Read());					//@nResult INT 충전점수
            info.Grade	= int.Parse(packet.Read());					//@nResult INT 등급

            ItemDataParsor parse = new ItemDataParsor();
			if(parse.Process_ItemInfo(packet, false)==true) {	// 꼴지 보상
				info.ChampRewardType=parse.GetItemInfo(0).Type;
				info.ChampRewardAmount=parse.GetItemInfo(0).Parameter01;
				info.TotalAmount=parse.GetItemInfo(0).Parameter02;

				parse=new ItemDataParsor();
				if(parse.Process_ItemInfo(packet, false)==true) {			// 상위2% 보상
					info.ChampRewardType2=parse.GetItemInfo(0).Type;
					info.ChampRewardDetailType2=parse.GetItemInfo(0).Parameter01;
					info.ChampRewardAmount2=parse.GetItemInfo(0).Parameter02;
					info.TotalAmount2=parse.GetItemInfo(0).Parameter03;

					parse=new ItemDataParsor();
					if(parse.Process_ItemInfo(packet, false)==true) {		// 상위8% 보상
						info.ChampRewardType3=parse.GetItemInfo(0).Type;
						info.ChampRewardDetailType3=parse.GetItemInfo(0).Parameter01;
						info.ChampRewardAmount3=parse.GetItemInfo(0).Parameter02;
						info.TotalAmount3=parse.GetItemInfo(0).Parameter03;

						parse=new ItemDataParsor();
						if(parse.Process_ItemInfo(packet, false)==true) {	// 상위30% 보상
							info.ChampRewardType4=parse.GetItemInfo(0).Type;
							info.ChampRewardDetailType4=parse.GetItemInfo(0).Parameter01;
							info.ChampRewardAmount4=parse.GetItemInfo(0).Parameter02;
							info.TotalAmount4=parse.GetItemInfo(0).Parameter03;

							parse=new ItemDataParsor();
							if(parse.Process_ItemInfo(packet, false)==true) {// 80% 이상 보상
								info.ChampRewardType5=parse.GetItemInfo(0).Type;
								info.ChampRewardDetailType5=parse.GetItemInfo(0).Parameter01;
								info.ChampRewardAmount5=parse.GetItemInfo(0).Parameter02;
								info.TotalAmount5=parse.GetItemInfo(0).Parameter03;
							} else {
								info.ChampRewardType5=-1;
							}
						} else {
							info.ChampRewardType4=-1;
							info.ChampRewardType5=-1;
						}
					} else {
						info.ChampRewardType3=-1;
						info.ChampRewardType4=-1;
						info.ChampRewardType5=-1;
					}
				} else {
					info.ChampRewardType2=-1;
					info.ChampRewardType3=-1;
					info.ChampRewardType4=-1;
					info.ChampRewardType5=-1;
				}
			} else {
				info.ChampRewardType=-1;
				info.ChampRewardType2=-1;
				info.ChampRewardType3=-1;
				info.ChampRewardType4=-1;
				info.ChampRewardType5=-1;
			}
			parse=null;

            DataManager.Instance().m_MySurvivalRecord.CompleteWeekReward();
            DataManager.Instance().m_MyRewardInfo.SetWeekRankBonusInfo(info);

            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_RankWeek();
		} else {
			
		}
	}

	// 리뷰 쓰기 
	private void Process_WriteReview(RecvPacket packet)
	{
		int iTmp=int.Parse(packet.Read());
		
		if(iTmp==1) {
			ItemDataParsor parse=new ItemDataParsor();
			parse.Process_ItemInfo(packet, true);
		} else {
			
		}
	}
	
	// GCM Register
	private void Process_GCMRegister(RecvPacket packet) {
		int iTmp=int.Parse(packet.Read());
		
		if(iTmp==1) {
			// 성공
		} else {
			
		}
	}
	
	// APNS Register
	private void Process_APNSRegister(RecvPacket packet) {
		int iTmp=int.Parse(packet.Read());
		
		if(iTmp==1) {
			// 성공
		} else {
			
		}
	}
	
	// Push Enable 변경
	private void Process_PushEnable(RecvPacket packet)
	{
		int result=int.Parse(packet.Read());
		
		if(result==1) {
			int iTmp2=int.Parse (packet.Read());
			// iTmp2==0 Enable, iTmp2==1 disable
			DataManager.Instance().m_MyUserInfo.SetPushEnable(iTmp2);
			
			if(iTmp2 == 0) {
				DataManager.Instance().m_MyLocalData.m_Data.PushState = 1;
				DataManager.Instance().m_MyLocalData.Write();
				
				ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.CancelAllLocalPush();
				if(Application.platform == RuntimePlatform.Android) {
					#if UNITY_ANDROID
					IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.enableService(false);
					#endif
				}
			} else {
				DataManager.Instance().m_MyLocalData.m_Data.PushState = 2;
				DataManager.Instance().m_MyLocalData.Write();
				
				// SET LOCAL PUSH
				ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.SetAllLocalPush();
				if(Application.platform == RuntimePlatform.Android) {
					#if UNITY_ANDROID
					IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.enableService(true);
					#endif
				}
			}
		} else {
			
		}
	}
	
	// Push Enable 조회
	private void Process_PushEnableStatus(RecvPacket packet)
	{
		int result=int.Parse(packet.Read());
		
		if(result==1) {
			int iTmp2=int.Parse (packet.Read());
			// iTmp2==0 Enable, iTmp2==1 disable
			DataManager.Instance().m_MyUserInfo.SetPushEnable(iTmp2);
			
			if(iTmp2 == 0) {
				DataManager.Instance().m_MyLocalData.m_Data.PushState = 1;
				DataManager.Instance().m_MyLocalData.Write();
			} else {
				DataManager.Instance().m_MyLocalData.m_Data.PushState = 2;
				DataManager.Instance().m_MyLocalData.Write();
			}
		} else {
			
		}
	}

	// grapple open 정보
	private void Process_SurvivalOpenInfo(RecvPacket packet)
	{
		int result=int.Parse(packet.Read());
		if(result==1) {
			int Open=int.Parse(packet.Read());		// 0이면 undefined, 1이면 open, 2 이면 close

			DataManager.Instance().m_GameFriendList.UpdateMyInfoOpen(Open);
		} else {
			
		}
	}
	
	// SERVER의 ING -> END 처리
	private void Process_Withdrawal(RecvPacket packet)
	{
		int result=int.Parse(packet.Read());
		
		if(result==1) {
			GameScript.WithdrawalSuccess();
		} else {
			
		}
	}
	
	// 내가 보낸 하트 확인
	private void Process_SendHeart(RecvPacket packet)
	{
		int result=int.Parse(packet.Read());
		
		if(result==1) {
			int SendSN=int.Parse(packet.Read());
			double SendTimet=double.Parse(packet.Read(), CultureInfo.InvariantCulture);
		} else {
			
		}
	}
    
    private void Process_SetFacebookAccessToken(RecvPacket packet)
    {
        int result = int.Parse(packet.Read());

        if(result == 1) {
            int AccountSN = int.Parse(packet.Read());
            string AccessToken = packet.Read();
            string FacebookID = packet.Read();

            if(ObjectManagerScript.LoginManagerScript.GetFacebookAccessToken() == string.Empty) {
                GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Account_Face");
                GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.FirstTime, "Facebook_Connect");
                if(ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen == true) {
                    GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Account_Noon_Face");
                }
            }

            ObjectManagerScript.LoginManagerScript.SetFacebookID(FacebookID);
            ObjectManagerScript.LoginManagerScript.SetFacebookAccessToken(AccessToken);

            m_SucessSetFacebookTK = true;
        } else {

        }
    }

    // 유저 정보 새로받아오기
    private void ReLogIn()
    {
        int TempSN = DataManager.Instance().m_MyUserInfo.GetTempUserSN();
        GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetUserSN(TempSN);
        DataManager.Instance().m_MyGameOption.SetUserSN(TempSN);

        DataManager.Instance().m_MyUserInfo.SetUserID(string.Empty);
        DataManager.Instance().m_MyUserInfo.SetUserNickName(string.Empty);
        ObjectManagerScript.LoginManagerScript.SetFacebookID(string.Empty);

        DataManager.Instance().m_MyGameOption.SaveGameOption();

        GameObject.Find("Game").GetComponent<Game2>().OnLogout();

        GameObject.Find("Game").GetComponent<Game2>().StartGameLoading();

        ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen = false;
        ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook = false;
        ObjectManagerScript.LoginManagerScript.m_LoginSuccess_AcheieveID = false;
    }

    // 유저 아이디 정보 요청
    private void Process_LogInByUserID(RecvPacket packet)
    {
        int result = int.Parse(packet.Read());

        if(result == 1) {
            int AccountSN = int.Parse(packet.Read());
            string UserID = packet.Read();
            string NickName = packet.Read();

            if(AccountSN != DataManager.Instance().m_MyUserInfo.GetUserSN()) {
                DataManager.Instance().m_MyUserInfo.SetTempUserSN(AccountSN);
                ReLogIn();
            } else {
                DataManager.Instance().m_MyUserInfo.SetUserID(UserID);
                DataManager.Instance().m_MyUserInfo.SetUserNickName(NickName);

                ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen = true;

                if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.active == true) ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.GetComponent<UIEHPopupLogin>().ZenmefenCreateSuccess();
            }
        } else {
            if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.active == true) ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.GetComponent<UIEHPopupLogin>().ZenmefenLoginCheckFail(result);
        }
    }

    // 유저 아이디 정보만 생성 요청
    private void Process_OnlyCreateUserID(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if(Result == 1) {
            string UserID = packet.Read();

            DataManager.Instance().m_MyUserInfo.SetUserID(UserID);

            ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen = true;

            if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.active == true) {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.GetComponent<UIEHPopupLogin>().ZenmefenCreateSuccess();
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().RefreshAccountInfo();
            }
        } else {
            if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.active == true) {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.GetComponent<UIEHPopupLogin>().ZenmefenCreateFail(Result);
            }

            if(Result == -1) {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25319, 1), null, false); // "이미 사용중인 ID 입니다"
            }
        }
    }

    // 유저 아이디 정보 생성 요청
    private void Process_CreateUserID(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if(Result == 1) {
            string UserID = packet.Read();
            string NickName = packet.Read();

            DataManager.Instance().m_MyUserInfo.SetUserID(UserID);
            DataManager.Instance().m_MyUserInfo.SetUserNickName(NickName);

            ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen = true;

            if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.active == true) {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.GetComponent<UIEHPopupLogin>().ZenmefenCreateSuccess();
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().RefreshAccountInfo();
            }

            GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Account_Noon");
            GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.FirstTime, "N_Account");
            if(ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook == true) {
                GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Account_Noon_Face");
            }
        } else {
            if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.active == true) {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.GetComponent<UIEHPopupLogin>().ZenmefenCreateFail(Result);
            }

            if(Result == -1) {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25319, 1), null, false); // "이미 사용중인 ID 입니다"
            } else if(Result == -2) {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25319, 2), null, false); // "이미 닉네임이 있습니다."
            }
        }
    }

    // 비밀번호 찾기
    private void Process_FindPassword(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if(Result == 1) {

		}
	}

    // 개인 닉네임 변경 요청
    private void Process_ApplyUserNickname(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if(Result == 1) {
            string UserNickName = packet.Read();

            DataManager.Instance().m_MyUserInfo.SetUserNickName(UserNickName);

            if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.active == true) ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.GetComponent<UIEHPopupLogin>().ZenmefenCreateSuccess();
            if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top != null) ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.RefreshAccountInfo();
        } else {
            if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.active == true) {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Login.GetComponent<UIEHPopupLogin>().ZenmefenCreateFail(Result);
            }

            if(Result == -2) {
                // "이미 존재하는 닉네임입니다."
            }
        }
    }

    // 초대 할 친구 정보 요청
    private void Process_GetInviteFriendList(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if(Result == 1) {
            DataManager.Instance().m_MyKakaoMessage.Init();

            int Count = int.Parse(packet.Read());
            for(int i = 0; i < Count; i++) {
                string Idx = packet.Read();

                DataManager.Instance().m_MyKakaoMessage.AddFriend(Idx);
            }

            Count = int.Parse(packet.Read());
            for(int i = 0; i < Count; i++) {
                string Idx = packet.Read();

                DataManager.Instance().m_MyKakaoMessage.AddIdleFriend(Idx);
            }
        }
    }
    
    // 장착중인 장비정보
    private void Process_EquipInfo(RecvPacket packet)
    {
		int result=int.Parse(packet.Read());

        DataManager.Instance().m_MyEquipmentList.SetEquipInfo(result);
    }

    // 획득한 장비들 인벤 정보
    private void Process_EquipInventoryInfo(RecvPacket packet)
    {
        DataManager.Instance().m_MyEquipmentList.Init();

        int Count = int.Parse(packet.Read());
        for(int i = 0; i < Count; i++) {
            MyEquipmentList.MYEquipmentInfo Info = new MyEquipmentList.MYEquipmentInfo();

            Info.EquipIndex = int.Parse(packet.Read());
            Info.EquipnSN = int.Parse(packet.Read());
            Info.EquipLvCheckSum = UnityEngine.Random.Range(10, 10000);
            Info.EquipLv2 = int.Parse(packet.Read()) + Info.EquipLvCheckSum;
            Info.Exp = int.Parse(packet.Read());

            Info.Ability01 = EEquipmentAbility.E_None;
            Info.Ability02 = EEquipmentAbility.E_None;
            Info.Ability03 = EEquipmentAbility.E_None;

            // return @nAbilityIdx A000000+V01+V02
            int Ability = int.Parse(packet.Read());
            int Ability2 = int.Parse(packet.Read());
            int Ability3 = int.Parse(packet.Read());

            if(Ability > 0) {
                Info.Ability01 = (EEquipmentAbility)(Ability / 1000000);
                Info.AbilityValue01CheckSum = UnityEngine.Random.Range(10, 10000);

                int tmpAbility = Ability % 1000000;
                Info.AbilityValue01 = (tmpAbility / 100) + ((tmpAbility % 100) * 0.01f) + Info.AbilityValue01CheckSum ;
            }

            if(Ability2 > 0) {
                Info.Ability02 = (EEquipmentAbility)(Ability2 / 1000000);
                Info.AbilityValue02CheckSum = UnityEngine.Random.Range(10, 10000);

                int tmpAbility = Ability2 % 1000000;
                Info.AbilityValue02 = (tmpAbility / 100) + ((tmpAbility % 100) * 0.01f) + Info.AbilityValue02CheckSum;
            }

            if(Ability3 > 0) {
                Info.Ability03 = (EEquipmentAbility)(Ability3 / 1000000);
                Info.AbilityValue03CheckSum = UnityEngine.Random.Range(10, 10000);

                int tmpAbility = Ability3 % 1000000;
                Info.AbilityValue03 = (tmpAbility / 100) + ((tmpAbility % 100) * 0.01f) + Info.AbilityValue03CheckSum;
            }

            Info.GetDate = int.Parse(packet.Read());
            int Lock = int.Parse(packet.Read());
            if(Lock == 1) {         // 잠금 1
                Info.IsLock = true;
            } else {    // 해제 0
                Info.IsLock = false;
            }

            DataManager.Instance().m_MyEquipmentList.AddMyEquipmentInfo(Info);
            DataManager.Instance().m_MyEquipmentList.End();
        }

        int tmpPage = int.Parse(packet.Read());

        DataManager.Instance().m_MyEquipmentList.SortByDate(true);
	}



    // 크로스 프로모션 보상 수령여부
    private void Process_CrossReward(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if(Result == 1) {
            int Reward = int.Parse(packet.Read()); // 1이면 새로 지급, 0이면 이미 지급 했던 유저임.

            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetCrossReward(Reward);

            Instance().RequestMailList();
        }
    }

    private void Process_DogSearchInfo2(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if(Result == 1) {
        }
    }

    // DogSearch 강아지 구매
    private void Process_DogSearchBuyDog(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if(Result == 1) {
        }
    }

    private void Process_DogSearchLevelupSpecial(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if(Result == 1) {
        }
    }

    private void Process_DogSearchLevelupRandom(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if(Result == 1) {
        }
    }

    private void Process_DogSearchStart(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if(Result == 1) {
            int StartMode = int.Parse(packet.Read());
            int CatchResult = int.Parse(packet.Read());
            int CatchDogAbility = int.Parse(packet.Read());
            double StartTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
            double EndTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
        }
    }

    // DogSearch 지역 오픈
    private void Process_DogSearchUnlockRegion(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());

        if(Result == 1) {
            int SetMyGold = int.Parse(packet.Read());
            int Region = int.Parse(packet.Read());
            int UnlockCost = int.Parse(packet.Read()); // 소모된 비용
        }
    }

    //==================================================================================================================
	//Explain : PVP 기본 정보를 받았다.

	private void Process_PVPCommonInfo(RecvPacket packet)
	{
		int result=int.Parse(packet.Read());
		
		if(result==1) {
			int Count1=int.Parse(packet.Read());
			Process_PVPCommonInfo2(Count1, packet);
			
			int Count2=int.Parse(packet.Read());
			Process_PVPCommonInfo2(Count2, packet);
			
			int Count3=int.Parse(packet.Read());
			Process_PVPCommonInfo2(Count3, packet);
			
			int Count4=int.Parse(packet.Read());
			Process_PVPCommonInfo2(Count4, packet);

			int Count5=int.Parse(packet.Read());
			Process_PVPCommonInfo2(Count5, packet);

			int Count6 = int.Parse(packet.Read());
			Process_PVPCommonInfo2(Count6, packet);

			int PVPNew=int.Parse(packet.Read());

			int resetTime=int.Parse(packet.Read());
			DataManager.Instance().m_ServiceInfo.SetPVPRankResetTime(resetTime);

			int resetTerm=int.Parse(packet.Read());
			DataManager.Instance().m_ServiceInfo.SetPVPRankResetTerm(resetTerm);

			int ExistReward=int.Parse(packet.Read());
			if(ExistReward==1) {
				DataManager.Instance().m_MyPVPGameInfo.SetWeekReward(true);

				for(int w=0;w<3;w++) {
					int Rank=int.Parse(packet.Read());
					int Item=int.Parse(packet.Read());
					int Count=int.Parse(packet.Read());
					
					DataManager.Instance().m_MyPVPGameInfo.AddWeekReward(w, Rank, Item, Count);
				}
			}
			
			DataManager.Instance().m_MyPVPGameInfo.SetCommonInfo();

			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript) {
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.activeInHierarchy) {
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().CheckPVPEnter();
				}
			}
			
			GameScript.StartPVPTicketTimer();

			DataManager.Instance().m_MyPVPGameInfo.SetPVPNew(PVPNew);
        }
	}
	
	private void Process_PVPCommonInfo2(int Type, RecvPacket packet)
	{
		if(Type==0) {	// MyInfo
			Process_PVPMyInfo(packet);
		} else if(Type==1) {	// RewardBoxInfo
			Process_PVPRewardBoxInfo(packet);
		} else if(Type==2) {	// MyRecord
			Process_PVPMyRecord(packet);
		} else if(Type==3) {	// MyRank
			Process_PVPMyRank(packet);
		} else if(Type==4) {	// NextGrade
			Process_PVPNextGradeInfo(packet);
		} else if(Type==5) {	// PredictRankRecord
			Process_PVPPredictRankRecord(packet);
		}
	}

	private void Process_PVPMyInfo(RecvPacket packet)
	{
		int TicketCount=int.Parse(packet.Read());
		int MaxStageNo=int.Parse(packet.Read());
		double TicketChargeTime=double.Parse(packet.Read(), CultureInfo.InvariantCulture);

		DataManager.Instance().m_MyPVPGameInfo.SetTicketCount(TicketCount);
		DataManager.Instance().m_MyPVPGameInfo.SetTicketChargeTime(TicketChargeTime);
		DataManager.Instance().m_MyPVPGameInfo.SetMaxStageNo(MaxStageNo);
	}
	
	private void Process_PVPRewardBoxInfo(RecvPacket packet)
	{
		int TicketCount=int.Parse(packet.Read());
		int BoxGrade=int.Parse(packet.Read());
		
		DataManager.Instance().m_MyPVPGameInfo.SetRewardTicketCount(TicketCount);
		DataManager.Instance().m_MyPVPGameInfo.SetRewardBoxGrade(BoxGrade);
	}
	
	private void Process_PVPMyRecord(RecvPacket packet)
	{
		int count = int.Parse(packet.Read());
				
		for(int i=0;i<count;i++) {
			MyPVPGameInfo.PVPStageInfo info=new MyPVPGameInfo.PVPStageInfo();

			info.PrevRecord 	= int.Parse(packet.Read());
			info.BestRecord 	= int.Parse(packet.Read());
			info.Recent3Record	= int.Parse(packet.Read());
			info.WinPoint		= int.Parse(packet.Read());
			DataManager.Instance().m_MyPVPGameInfo.AddMyPVPRecord(info);
		}

		count=int.Parse(packet.Read());
	}
	
	private void Process_PVPMyRank(RecvPacket packet)
	{
		int count=int.Parse(packet.Read());

		for(int i=0;i<count;i++) {
			MyPVPGameInfo.PVPMyRankInfo info=new MyPVPGameInfo.PVPMyRankInfo();
			
			info.Rank=int.Parse(packet.Read());
			info.Grade=int.Parse(packet.Read());
			info.PrevGrade=int.Parse(packet.Read());
			info.RankReset=int.Parse(packet.Read());
			DataManager.Instance().m_MyPVPGameInfo.AddMyPVPRank(info);
		}
		
		count=int.Parse(packet.Read());
	}
}
