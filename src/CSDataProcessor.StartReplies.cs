using System;
using System.Globalization;
using UnityEngine;

public partial class CSDataProcessor : BaseObject
{

	void Process_InitGameServiceCheck(RecvPacket packet)
	{
		int result = int.Parse(packet.Read());
		if(result == 1)
		{
			int status = int.Parse(packet.Read());
			string start_time = packet.Read();
			string end_time = packet.Read();
			int version = int.Parse(packet.Read());
            string version_path = packet.Read();
            string displayVersion = packet.Read();
            string updateVersion = packet.Read();
            string serviceComment = packet.Read();

			GameServiceInfo.ServiceInfo info = new GameServiceInfo.ServiceInfo();
			info.Status = status;
			info.StartTime = start_time;
			info.EndTime = end_time;
			info.VersionCheck = version;
			info.DisplayVersion = displayVersion;
			info.UpdateVersion = updateVersion;
			info.Comment = serviceComment;
			
			DataManager.Instance().m_ServiceInfo.SetServiceInfo(info);

            CSComs.Instance().SetVersionPath(version_path);
			GameObject.Find("Game").SendMessage("SetCheckGameServiceStatus");

			//게스트모드허용
			int nGuestEnable = int.Parse(packet.Read());
			DataManager.Instance().m_ServiceInfo.SetGuestModeEnable(nGuestEnable);
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25196), new UIEHPopupBasic01.delegateResult(OnGameEnd), true);
		}
	}

	void Process_UserCreateTime(RecvPacket packet)
	{
		int result = int.Parse(packet.Read());
		if (result == 1)
		{
			string userCreatedTime = packet.Read();
		}
	}

	void Process_BuyNewPakage(RecvPacket packet)
	{
		int result = int.Parse(packet.Read());
		
		if(result ==1)
		{
			int ProductCode = int.Parse(packet.Read());
			
			int rewardCnt = int.Parse(packet.Read());
			if(rewardCnt>0)
			{
				ItemDataParsor tempData = new ItemDataParsor();
				
				for(int i=0;i<rewardCnt;++i)
				{
				}
				
				int CashValue = int.Parse(packet.Read());
				int HeartValue = int.Parse(packet.Read());
				int GoldValue = int.Parse(packet.Read());
				int RubyValue = int.Parse(packet.Read());
				int AccountExpValue = int.Parse(packet.Read());
				int CategoryExpValue = int.Parse(packet.Read());
				int AwakenExpValue = int.Parse(packet.Read());
				int HeroExpValue = int.Parse(packet.Read());
			}
		}
		else
		{
			//패키지 지급 오류
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(result);
		}
	}

	void Process_Lamp(RecvPacket packet)
	{
		int isLamp = int.Parse(packet.Read());
		int leftTime = int.Parse(packet.Read());
		double nextProgressTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);

		if(isLamp==0)
		{
			DataManager.Instance().m_MyGameInfo.ResetLamp();
		}
		else
		{
			DataManager.Instance().m_MyGameInfo.StartLampUsing(leftTime, nextProgressTime);
        }
	}

	void Process_ShopNewAlarm(RecvPacket packet)
	{
		string dogAlarm = packet.Read();
		if(dogAlarm=="N")
		{
			DataManager.Instance().m_MyGameInfo.SetShopNewAlarm(false);
		}
		else if(dogAlarm=="Y")
		{
			DataManager.Instance().m_MyGameInfo.SetShopNewAlarm(true);
		}
	}

	void Process_SurvivalRemainTime(RecvPacket packet)
	{
		double remainTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
        DataManager.Instance().m_MyGameInfo.SetSurvivalRemainTime(remainTime);
   	}

	void Process_PackageState(RecvPacket packet)
	{
		string sPackage01 = packet.Read();
		if(sPackage01=="Y")
		{
			DataManager.Instance().m_MyUserInfo.SetBuyPakage(ItemInfo.ItemCode.eItemCode_PACKAGE_BUFF, false);
		}
		else
		{
			DataManager.Instance().m_MyUserInfo.SetBuyPakage(ItemInfo.ItemCode.eItemCode_PACKAGE_BUFF, true);
		}
		
		string sPackage02 = packet.Read();
		if(sPackage02=="Y")
		{
			DataManager.Instance().m_MyUserInfo.SetBuyPakage(ItemInfo.ItemCode.eItemCode_PACKAGE_BOOST, false);
		}
		else
		{
			DataManager.Instance().m_MyUserInfo.SetBuyPakage(ItemInfo.ItemCode.eItemCode_PACKAGE_BOOST, true);
		}
		
		string sPackage03 = packet.Read();
		if(sPackage03=="Y")
		{
			DataManager.Instance().m_MyUserInfo.SetBuyPakage(ItemInfo.ItemCode.eItemCode_PACKAGE_DARKWINGSKIN, false);
		}
		else
		{
			DataManager.Instance().m_MyUserInfo.SetBuyPakage(ItemInfo.ItemCode.eItemCode_PACKAGE_DARKWINGSKIN, true);
		}
    }

    void Process_ADInfo(RecvPacket packet)
    {
		int toNextTime = int.Parse(packet.Read());
        int spotCount = int.Parse(packet.Read());
		int censorCode = -1;
		if(spotCount >2)
		{
			censorCode = int.Parse(packet.Read());
		}
        double playTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);

		GameObject.Find("ADSPrefab").GetComponent<ADManager>().SetADInfo(toNextTime, spotCount, censorCode, playTime);
	}

	void Process_ArcanePieceInfo(RecvPacket packet)
	{
		int StarPiece1 = int.Parse(packet.Read());
		DataManager.Instance().m_MyArcaneInfo.SetArcanePiecInfo(1, StarPiece1);
		
		int StarPiece2 = int.Parse(packet.Read());
		DataManager.Instance().m_MyArcaneInfo.SetArcanePiecInfo(2, StarPiece2);
		
		int StarPiece3 = int.Parse(packet.Read());
		DataManager.Instance().m_MyArcaneInfo.SetArcanePiecInfo(3, StarPiece3);
	}

	void Process_ServiceCommonInfo(RecvPacket packet)
	{
		int result = int.Parse(packet.Read());
		if(result == 1)
		{
			string noticeURL = packet.Read();			
			#if !UNITY_EDITOR
				noticeURL = string.Empty;
			#endif
			
			DataManager.Instance().m_ServiceInfo.SetNoticeURL(noticeURL);

			int count = int.Parse(packet.Read());
			for(int i=0; i<count;++i)
			{
				int num = int.Parse(packet.Read());
				int type = int.Parse(packet.Read());
				int imgIndex = int.Parse(packet.Read());
				string contents = packet.Read();
				string link = packet.Read();

				GameServiceInfo.NoticeInfo info = new GameServiceInfo.NoticeInfo();
				info.Num = num;
				info.Type = type;
				info.ImgIndex = imgIndex;

				// contents
				if(type == 0)
				{	// 사용자에게 직접 표시되는 텍스트
					info.Contents = contents;	
				}
				else if(type == 1)
				{	// contents는 다운로드 받아야 하는 이미지(path)
					info.Contents = noticeURL + contents;
				}
					

				info.Link = link;
				
				DataManager.Instance().m_ServiceInfo.AddNotice(info);
				if(type >= 1 && contents != string.Empty)
				{
					GameObject.Find("ImageManager").GetComponent<ImageManager>().AddNoticeImage(num, contents);
				}

			}
			GameObject.Find("ImageManager").GetComponent<ImageManager>().DeleteNoUseNoticeImage();

			count = int.Parse(packet.Read());
			int productPriceInfoCount = int.Parse(packet.Read());
			for(int i=0; i<productPriceInfoCount; ++i)
			{
				int productCode = int.Parse(packet.Read());
				int priceType = int.Parse(packet.Read());
				float price = float.Parse(packet.Read(), CultureInfo.InvariantCulture);
				int discount = int.Parse(packet.Read());
				float discountPrice = float.Parse(packet.Read(), CultureInfo.InvariantCulture);
				int amount = int.Parse(packet.Read());
				
				ProductList.ProductInfo info = new ProductList.ProductInfo();
				info.ProductCode = productCode;
				info.PriceType = priceType;
				info.Price = price;
				info.Discount = discount;
				info.DiscountPrice = discountPrice;
				info.Amount = amount;

				DataManager.Instance().m_ProductList.AddProduct(info);
			}

			productPriceInfoCount = int.Parse(packet.Read());
			
			// 이벤트 버프
			int buffCount = int.Parse(packet.Read());
			for(int i=0; i<buffCount; ++i)
			{
				GameServiceInfo.EventBuffInfo info = new GameServiceInfo.EventBuffInfo();
				info.GameType = int.Parse(packet.Read());
				info.Diffcult = int.Parse(packet.Read());
				info.Chaptor = int.Parse(packet.Read());
				info.Round = int.Parse(packet.Read());
				info.BonusType = int.Parse(packet.Read());
				info.BonusValue = int.Parse(packet.Read());
				info.StartTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
				info.EndTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
				
				DataManager.Instance().m_ServiceInfo.AddBuffInfo(info);
			}

			buffCount = int.Parse(packet.Read());
			int productEventCount = int.Parse(packet.Read());
			for(int i=0; i<productEventCount; ++i)
			{
				GameServiceInfo.ProductEventInfo info = new GameServiceInfo.ProductEventInfo();
				info.ProductNo = int.Parse(packet.Read());
				info.EventType = int.Parse(packet.Read());
				info.EventDesc = packet.Read();
				info.StartTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
				info.EndTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
				
				DataManager.Instance().m_ServiceInfo.AddProductEventInfo(info);
			}

			// 이벤트 유료 상점
			productEventCount = int.Parse(packet.Read());
			int productLimitSaleCount = int.Parse(packet.Read());
			for(int i=0; i<productLimitSaleCount; ++i)
			{
				GameServiceInfo.ProductLimitSaleInfo info = new GameServiceInfo.ProductLimitSaleInfo();
				info.ProductNo = int.Parse(packet.Read());
				info.ProductName = packet.Read();
				info.EventDesc = packet.Read();
				info.StartTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
				info.EndTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
				
				DataManager.Instance().m_ServiceInfo.AddProductLimitSaleInfo(info);
			}
			
			productLimitSaleCount = int.Parse(packet.Read());
			int inItemCount = int.Parse(packet.Read());
			for(int i=0; i<inItemCount; ++i)
			{
				GameServiceInfo.InGameItemPriceInfo info = new GameServiceInfo.InGameItemPriceInfo();
				int productcode = int.Parse(packet.Read());
				int pricetype = int.Parse(packet.Read());
				int productprice = int.Parse(packet.Read());
				
				info.ProductNo = productcode;
				info.PriceType = pricetype;
				info.ProductPrice = productprice;
				

				DataManager.Instance().m_ServiceInfo.AddInGameItemPriceInfo(info);
			}
			double serverTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
            DataManager.Instance().m_MyKakaoMessage.SendHeart = packet.Read();
            DataManager.Instance().m_MyKakaoMessage.FriendInvite = packet.Read();

			GameScript.GetGameTimeManager().SetTime(GameTimeManager.TimeType.eTime_Game, serverTime);
			if (GameObject.Find("Game").GetComponent<Game2>().GetHeartTimer().m_IsPauseState)
			{
				float m_AccumTime = GameObject.Find("Game").GetComponent<Game2>().GetHeartTimer().ResumeToGame();
				DataManager.Instance().m_MyGameInfo.SetFriendPauseTime(DataManager.Instance().m_MyGameInfo.GetFriendPauseTime() + m_AccumTime);
				DataManager.Instance().m_MyGameInfo.SetADPauseTime(DataManager.Instance().m_MyGameInfo.GetADPauseTime() + m_AccumTime);

				if (GameObject.Find("ADSPrefab") != null && GameObject.Find("ADSPrefab").GetComponent<ADManager>() != null)
				{
					DataManager.Instance().m_MyGameInfo.SetADPauseTime(0);
					GameObject.Find("ADSPrefab").GetComponent<ADManager>().ResumeToGame(m_AccumTime);
				}

				if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.GetComponent<UIEHPopupFriends>() != null)
				{
					DataManager.Instance().m_MyGameInfo.SetFriendPauseTime(0);
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.GetComponent<UIEHPopupFriends>().m_MyFriends_ItemList.GetComponent<Friends_MyFriends_ItemList>().RePreshPauseTime(m_AccumTime);
				}
			}

			int nTime = int.Parse(packet.Read());
			DataManager.Instance().m_ServiceInfo.SetRankResetTime(nTime);

			for(int x=0;x<5;++x) // 5랭 5보상
			{
				for(int k=0;k<5;++k)
				{
					int nReward = int.Parse(packet.Read());
					DataManager.Instance().m_ServiceInfo.SetSurvivalReward(x, k, nReward);
				}
			}

			for (int x = 0; x < 5; ++x)
			{
				int nReward = int.Parse(packet.Read());
				DataManager.Instance().m_ServiceInfo.SetSurvivalReward2(x, nReward);
			}

			for(int i=0;i<6;++i)
			{
				int nPrice = int.Parse(packet.Read());
				DataManager.Instance().m_ServiceInfo.SetGunSellPrice(i, nPrice);
			}

			for (int i = 0; i < 6; ++i)
			{
				int nPrice = int.Parse(packet.Read());
			}

			for (int i = 0; i < 6; ++i)
			{
				int nPrice = int.Parse(packet.Read());
			}

			int nCouponCount = int.Parse(packet.Read());
			DataManager.Instance().m_ServiceInfo.SetCouponUse(nCouponCount);

			float fRatio = float.Parse(packet.Read(), CultureInfo.InvariantCulture);
			DataManager.Instance().m_ServiceInfo.SetWeaponLvUpRatio(fRatio);

			for(int i = 0; i < 4; ++i)
			{
				float fRatio_Mission = float.Parse(packet.Read(), CultureInfo.InvariantCulture);
				DataManager.Instance().m_ServiceInfo.SetMissionDifficultiValue(i, fRatio_Mission);
			}

			for(int i=0;i<6;++i)
			{
				int nPrice = int.Parse(packet.Read());
				DataManager.Instance().m_ServiceInfo.SetEquipSellPrice(i, nPrice);
			}

			for (int i = 0; i < 6; ++i)
			{
				int nPrice = int.Parse(packet.Read());
				DataManager.Instance().m_ServiceInfo.SetEquipLevelUpPrice(i, nPrice);
			}

			for(int i=0;i<2;++i)
			{
				int nPrice = int.Parse(packet.Read());
				DataManager.Instance().m_ServiceInfo.SetDogSellPrice(i, nPrice);
			}

			double timeStart = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			double timeEnd = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			DataManager.Instance().m_ServiceInfo.SetEventQuestTime(timeStart, timeEnd);

			int box = int.Parse(packet.Read());
			int buy = int.Parse(packet.Read());
			int cam = int.Parse(packet.Read());
			int col = int.Parse(packet.Read());
			int cos = int.Parse(packet.Read());
			int del = int.Parse(packet.Read());
			int dir = int.Parse(packet.Read());
			int dzj = int.Parse(packet.Read());
			DataManager.Instance().m_ServiceInfo.SetBuyNewState(box, buy, cam, col, cos, del, dir, dzj);

			int freeChargeUse = int.Parse(packet.Read());
			DataManager.Instance().m_ServiceInfo.SetFreeChargeUse(freeChargeUse);

			double diff212 = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			double diff713 = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			double diff812 = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			double diff920 = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
		}
	}

	void Process_ServiceCheckNow(RecvPacket packet)
	{
		int result = int.Parse(packet.Read());
		
		string serviceStart = packet.Read();
		string serviceEnd = packet.Read();
		string noticeURL = packet.Read();			
		int version = int.Parse(packet.Read());
		string major_ver = packet.Read();
		string minor_ver = packet.Read();
		
		if(result == 2)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25197) + LocalizationTable.GetLocalizationText(25198, 0, DataManager.Instance().m_ServiceInfo.GetServiceInfo().StartTime.ToString(), DataManager.Instance().m_ServiceInfo.GetServiceInfo().EndTime.ToString()), new UIEHPopupBasic01.delegateResult(OnGameEnd), true);
		}
	}

	void OnGameEnd()
	{
		GameScript.FinishApp();
	}

	void OnGameUpdate()
	{
		GameObject.Find("Game").SendMessage("OnGameUpdate");
	}

	void Process_GetUserSN(RecvPacket packet)
	{
		int result = int.Parse(packet.Read());
		if(result == 1)
		{
			int userSN = int.Parse(packet.Read());

			string lang = "en";
			if(Localization.language == "Korean") lang = "ko";
			if(Localization.language == "English") lang = "en";
			if(Localization.language == "Spanish") lang = "es";
			if(Localization.language == "Japanese") lang = "ja";
			if(Localization.language == "Traditional") lang = "chtd";
			if(Localization.language == "Simplified") lang = "chsp";

			if(Application.platform == RuntimePlatform.Android)
            {
				IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.setUserId(userSN.ToString());
                IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.initialize();
                IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.setTargetingData("TimeZone",  GameObject.Find("Game").GetComponent<Game2>().m_TimeZoneNum);
				IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.setTargetingData("Language", lang);
				IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.setNotificationIconName("pushicon");
            }

			string zenmefenToken = packet.Read();
			string facebookToken = packet.Read();
			int newMemberCheck = int.Parse(packet.Read());
			string accessToken = packet.Read();
			string achieveID = packet.Read();

			if(newMemberCheck == 1)
			{
				GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetNewMember(newMemberCheck);
			}	
			
			if(ObjectManagerScript.LoginManagerScript.m_IsWaitLogOut)
			{	//로그아웃
				ObjectManagerScript.LoginManagerScript.m_IsWaitLogOut = false;
				
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Option.GetComponent<UIEHPopupOption>().On_Close();
				
				GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetUserSN(userSN);
				DataManager.Instance().m_MyGameOption.SetUserSN(userSN);
				
				DataManager.Instance().m_MyUserInfo.SetUserID(string.Empty);
				DataManager.Instance().m_MyUserInfo.SetUserNickName(string.Empty);
				
				ObjectManagerScript.LoginManagerScript.SetFacebookAccessToken(string.Empty);
				ObjectManagerScript.LoginManagerScript.SetFacebookID(string.Empty);
				ObjectManagerScript.LoginManagerScript.SetAchieveID(string.Empty);
				
				DataManager.Instance().m_MyGameOption.SaveGameOption();
				
				GameObject.Find("Game").GetComponent<Game2>().OnLogout();				
				
				GameObject.Find("Game").GetComponent<Game2>().StartGameLoading();
				
				ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Zenmefen = false;
				ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook = false;
				
				ObjectManagerScript.LoginManagerScript.SetZenmefenID(string.Empty);
				
				DataManager.Instance().m_MyGameOption.m_GameOption.m_AgreeTerms = false;
				DataManager.Instance().m_MyGameOption.SaveGameOption();
			}
			else
			{
				ObjectManagerScript.LoginManagerScript.SetFacebookAccessToken(facebookToken);
				GameObject.Find("Game").GetComponent<Game2>().SetUserSNCheckComplete(userSN);	
				ObjectManagerScript.LoginManagerScript.SetZenmefenID(zenmefenToken);
				ObjectManagerScript.LoginManagerScript.SetAchieveID(achieveID);
			}
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25199), new UIEHPopupBasic01.delegateResult(OnGameEnd), true);
			GameObject.Find("Game").SendMessage("SetGameLoginFail");
		}
	}


	void Process_MyInfo(RecvPacket packet)
	{
		int result = int.Parse(packet.Read());
		if(result == 1)
		{
			
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.m_Start = true;
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().m_Start = true;
			
			int gold = int.Parse(packet.Read());
			int cash = int.Parse(packet.Read());
			int heart = int.Parse(packet.Read());
			int userServiceDate = int.Parse(packet.Read());
			string dayBonusState = packet.Read();

			int DayLoginCount = int.Parse(packet.Read());
			MyRewardInfo.DayLoginBonus info;
			info = new MyRewardInfo.DayLoginBonus();
			info.m_DayLoginCount = DayLoginCount;
			DataManager.Instance().m_MyRewardInfo.SetDayLoginBonusInfo(info);

			int sumCash = int.Parse(packet.Read());
			int sumHeart = int.Parse(packet.Read());
			int friendInviteCount = int.Parse(packet.Read());
			int simpleTutorialStatus = int.Parse(packet.Read());
			int cashEvent = int.Parse(packet.Read());
			int cashEvent03 = int.Parse(packet.Read());
			int monthEvent = int.Parse(packet.Read());
			int crossRewardNum = int.Parse(packet.Read());
	        int heartBox = int.Parse(packet.Read());
			int period_accelHeartBox = 5;

			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetMyInfo(gold, heart, cash, userServiceDate);
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetInviteCount(friendInviteCount);
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetWeaponGuideInfo(simpleTutorialStatus);
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetCashChargeEvent(cashEvent);
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetCashChargeEvent3(cashEvent03);
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetCashChargeEventMonth(monthEvent);
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetCrossReward(crossRewardNum);
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetHeartBoxCount(heartBox);
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetHeartBoxAutoRefilCount(period_accelHeartBox);

			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetDayBonusState(dayBonusState);

			DataManager.Instance().m_ServiceInfo.RemoveNotice(crossRewardNum);

			RequestGameInfo();
			RequestMailList();
			RequestInviteFriendList();
			RequestCollectGoldInfoGold();
			RequestFriendCandidateList();
			RequestFriendList();
			RequestSendFriendList();
			RequestRecvFriendList();
			RequestSurvivalRecordList();

			GameObject.Find("Game").GetComponent<Game2>().CheckGCMRegID();

			GameObject.Find("Game").SendMessage("SetGameLoadingCheckInfo", GameManagerUI.GameLoadingCheckInfo.eMyInfo);

			if (DataManager.Instance().m_MyLocalData.m_Data.UserSN != gold)
			{
				DataManager.Instance().m_MyLocalData.Clear(gold);
			}

			if(DataManager.Instance().m_MyLocalData.m_Data.PushState == 0)
			{
				RequestPushEnableStatus();
			}
			else if(DataManager.Instance().m_MyLocalData.m_Data.PushState == 1)
			{
				DataManager.Instance().m_MyUserInfo.SetPushEnable(0);
			}
			else if(DataManager.Instance().m_MyLocalData.m_Data.PushState == 2)
			{
				DataManager.Instance().m_MyUserInfo.SetPushEnable(1);
			}

			string userID = packet.Read();
			string nickName = packet.Read();
			DataManager.Instance().m_MyUserInfo.SetUserID(userID);
			DataManager.Instance().m_MyUserInfo.SetUserNickName(nickName);

			int accountLV = int.Parse(packet.Read());
			int accountEXP = int.Parse(packet.Read());
			int skillInfo_1 = int.Parse(packet.Read());
			int skillInfo_2 = int.Parse(packet.Read());
			DataManager.Instance().m_MyUserInfo.SetAccountLV(accountLV);
			DataManager.Instance().m_MyUserInfo.SetAccountEXP(accountEXP);
			DataManager.Instance().m_MyUserInfo.SetAccountSkillInfo01(skillInfo_1);
			DataManager.Instance().m_MyUserInfo.SetAccountSkillInfo02(skillInfo_2);

			int ChargeCount = int.Parse(packet.Read());
			DataManager.Instance().m_MyUserInfo.SetLoginCount(ChargeCount);

			// VIP Info
			GameServiceInfo.ProductVIPMonthInfo pRow = new GameServiceInfo.ProductVIPMonthInfo();
			pRow.VIPType = int.Parse(packet.Read());
			pRow.EndTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			pRow.ExpireCheck = int.Parse(packet.Read());

			DataManager.Instance().m_ServiceInfo.SetVIPBoostInfo(pRow);

			int reward_VIP_Count = int.Parse(packet.Read());
			for (int j = 0; j < reward_VIP_Count; j++)
			{
				GameServiceInfo.VIPRewardInfo rewardVIP;
				rewardVIP.RewardVIPItemType = int.Parse(packet.Read());
				rewardVIP.RewardVIPItemDetailType = int.Parse(packet.Read());
				rewardVIP.RewardVIPAmount = int.Parse(packet.Read());
				
				DataManager.Instance().m_ServiceInfo.AddVIPRewardInfoList(rewardVIP);
			}

			int VIPFree = int.Parse(packet.Read());
			DataManager.Instance().m_ServiceInfo.SetVIPFreeApply(VIPFree);

			int isComebackUser = int.Parse(packet.Read());
			int remainTime_Bonus04 = int.Parse(packet.Read());
			DataManager.Instance().m_ServiceInfo.SetComebackUserEventApply(isComebackUser, remainTime_Bonus04);

		}
		else if(result == -98)
		{
			string serviceEndMsg = packet.Read();
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25200, 0, serviceEndMsg.ToString()), new UIEHPopupBasic01.delegateResult(OnGameEnd), true);
			GameObject.Find("Game").SendMessage("SetGameLoginFail");
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(result);
			GameObject.Find("Game").SendMessage("SetGameLoginFail");
		}		
	}

	void Process_GameInfo(RecvPacket packet)
	{
		//각 Step별로 서버에서 보내준것을 받는다.

		int result = int.Parse(packet.Read());
		if(result == 1)
		{			
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.InitQuestList();

			int userWeaponSlotCount = int.Parse(packet.Read());

			int step1 = int.Parse(packet.Read());
			Process_GameDataInfo2(step1, packet);
			int step2 = int.Parse(packet.Read());
			Process_GameDataInfo2(step2, packet);
			int step3 = int.Parse(packet.Read());
			Process_GameDataInfo2(step3, packet);
			int step4 = int.Parse(packet.Read());
			Process_GameDataInfo2(step4, packet);
			int step5 = int.Parse(packet.Read());
			Process_GameDataInfo2(step5, packet);
			int step6 = int.Parse(packet.Read());
			Process_GameDataInfo2(step6, packet);
			int step7 = int.Parse(packet.Read());
			Process_GameDataInfo2(step7, packet);
			int step8 = int.Parse(packet.Read());
			Process_GameDataInfo2(step8, packet);
			int step9 = int.Parse(packet.Read());
			Process_GameDataInfo2(step9, packet);
			int step10 = int.Parse(packet.Read());
			Process_GameDataInfo2(step10, packet);
			int step11 = int.Parse(packet.Read());
			Process_GameDataInfo2(step11, packet);
			int step12 = int.Parse(packet.Read());
			Process_GameDataInfo2(step12, packet);
			int step13 = int.Parse(packet.Read());
			Process_GameDataInfo2(step13, packet);
			int step14 = int.Parse(packet.Read());
			Process_GameDataInfo2(step14, packet);
			int step15 = int.Parse(packet.Read());
			Process_GameDataInfo2(step15, packet);
			int step16 = int.Parse(packet.Read());
			Process_GameDataInfo2(step16, packet);
			int step17 = int.Parse(packet.Read());
			Process_GameDataInfo2(step17, packet);
			int step18 = int.Parse(packet.Read());
			Process_GameDataInfo2(step18, packet);
			int step19 = int.Parse(packet.Read());
			Process_GameDataInfo2(step19, packet);
			int step20 = int.Parse(packet.Read());
			Process_GameDataInfo2(step20, packet);
			int step21 = int.Parse(packet.Read());
			Process_GameDataInfo2(step21, packet);
			int step22 = int.Parse(packet.Read());
			Process_GameDataInfo2(step22, packet);
			int step23 = int.Parse(packet.Read());
			Process_GameDataInfo2(step23, packet);
			int step24 = int.Parse(packet.Read());
			Process_GameDataInfo2(step24, packet);
			int step25 = int.Parse(packet.Read());
			Process_GameDataInfo2(step25, packet);
			int step26 = int.Parse(packet.Read());
			Process_GameDataInfo2(step26, packet);
			int step27 = int.Parse(packet.Read());
			Process_GameDataInfo2(step27, packet);

			int questStatus = int.Parse(packet.Read());
			long startTime = long.Parse(packet.Read());
			long endTime = long.Parse(packet.Read());
			long questEndTime = long.Parse(packet.Read());
			int lampLightSubject = int.Parse(packet.Read());
			int lampLightRemain = int.Parse(packet.Read());
			long weeklyEventStartTime = long.Parse(packet.Read());
			long weeklyEventEndTime = long.Parse(packet.Read());
			long weeklyEventEndTimeTrigger = long.Parse(packet.Read());
			int lastMailCheckTime = int.Parse(packet.Read());

			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyQuestList.SetQuestStatus(questStatus, startTime, endTime, questEndTime, lampLightSubject, lampLightRemain, weeklyEventStartTime, weeklyEventEndTime, weeklyEventEndTimeTrigger, lastMailCheckTime);
			DataManager.Instance().m_ServiceInfo.SetMaxWeaponSlotCount(userWeaponSlotCount);

			GameObject.Find("Game").SendMessage("SetGameLoadingCheckInfo", GameManagerUI.GameLoadingCheckInfo.eGameInfo);
			DataManager.Instance().m_MyQuestList.UpdateCharacterLvQuest();
			
			RequestGameRecord();
		}
	}

	void Process_GameDataInfo2(int Type, RecvPacket packet)
	{
		if(Type == 0)
		{
			Process_BasicInfo(packet);
		}
		else if(Type == 1)
		{
			Process_CharacterInfo(packet);
		}
		else if(Type == 2)
		{
			Process_WeaponInfo(packet);
		}
		else if(Type == 3)
		{
			Process_ItemList(packet);
		}
		else if(Type == 4)
		{
			Process_QuestDayRecord(packet);
		}
		else if(Type == 5)
		{
			Process_QuestTotalRecord(packet);
		}
		else if(Type == 6)
		{
			Process_FriendGunUseInfo(packet);
		}
		else if(Type == 7)
		{
			Process_HunterUseInfo(packet);
		}
		else if(Type == 8)
		{
			Process_EquipInfo(packet);
		}
		else if(Type == 9)
		{
			Process_EquipInventoryInfo(packet);
		}
		else if (Type == 10)
		{
			Process_QuestEventRecord(packet);
		}
		else if (Type == 11)
		{
			Process_DogSearchInfo(packet);
		}
		else if (Type == 12)
		{
			Process_DogInventoryInfo(packet);
		}
		else if (Type == 13)
		{
			Process_DogSlotInfo(packet);
		}
		else if (Type == 14)
		{
			Process_WeaponMaterialInfo(packet);
		}
		else if (Type == 15)
		{
			Process_GunAbilityInfo(packet);
		}
		else if (Type == 16)
		{
			Process_DayLimitProductInfo(packet);			
		}
		else if (Type ==17)
		{
			Process_AwakenPortion(packet);
		}
		else if(Type == 18)
		{
			Process_ArcanePieceInfo(packet);
		}
		else if (Type == 19)
		{
			Process_ADInfo(packet);
		}
		else if (Type == 20)
		{
			Process_Lamp(packet);
		}
		else if (Type == 21)
		{
			Process_ShopNewAlarm(packet);
		}
		else if(Type == 22)
		{
			Process_SurvivalRemainTime(packet);
		}
		else if(Type == 23)
		{
			Process_PackageState(packet);
		}
		else if(Type == 24)
		{
			Process_HadWeaponInfo(packet);
		}
		else if(Type == 25)
		{
			Process_GunBookBonusInfo(packet);
		}
		else if (Type == 26)
		{
			Process_GunBookBonusRewardCount(packet);
		}
	}

	void Process_GunBookBonusRewardCount(RecvPacket packet)
	{
		for (int i = 0; i < 4; ++i)
		{
			int count = int.Parse(packet.Read());
			DataManager.Instance().m_ServiceInfo.SetGunBookRewardCount(i, count);
		}
	}


}
