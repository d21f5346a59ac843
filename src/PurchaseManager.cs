/*
 * Runs an in-app purchase as a coroutine that polls shared fields, which the public string
 * callbacks set as results arrive. PurchaseItem starts PurchaseItem_Android. That coroutine starts
 * CheckProcessFail and requests a payload. It then waits up to ten seconds for SetPayload, asks
 * PluginTest to buy, and waits for a success state before sending the stored order data to
 * CSDataProcessor. Whenever m_ProcessFail is set, CheckProcessFail resets the state, closes the
 * waiting popup and stops the purchase coroutines. CheckProcessFail is the only place
 * m_DoingPurchaseNow is cleared.
 */
using UnityEngine;
using System.Collections;

public class PurchaseManager : BaseBehaviour {
	public enum ePURCHASE_PROCESS
	{
		NONE,
		WAIT_FOR_PAYLOAD,
		REQUEST_PURCHASE,
		RESPONSE_PURCHASE,
		PURCHASE_SUCCESS_FROM_GOOGLE,
		PURCHASE_SUCCESS_FROM_APPLE
	}
	/// <summary>
	/// Holds 0 until an init callback arrives, then 1 for success or 2 for failure.
	/// PurchaseItem_Android goes on only when it is 1.
	/// </summary>
	int m_InAppNetworkInitializeSuccess;
	/// <summary>
	/// Guards against overlapping purchases. PurchaseItem sets it and only CheckProcessFail clears
	/// it.
	/// </summary>
	bool m_DoingPurchaseNow = false;
	/// <summary>
	/// Failure signal that CheckProcessFail polls every frame while it runs. Setting it ends the
	/// current purchase.
	/// </summary>
	bool m_ProcessFail = false;
	ePURCHASE_PROCESS m_CurrentProcess = ePURCHASE_PROCESS.NONE;

	/// <summary>
	/// These four are filled by GoogleInAppConsumeResult when Result is 0, then sent to the server
	/// after the success state is reached.
	/// </summary>
	string strOrderId = string.Empty;
	string strSku = string.Empty;
	string strPurchaseData = string.Empty;
	string strSignature = string.Empty;

	int m_ProductID = 0;

	/// <summary>
	/// NaverPaymentSeq sets this value and NaverInAppCompleted compares it with the receipt's
	/// paymentSeq. NaverInAppDataReset clears all three of these fields.
	/// </summary>
	string m_NaverPaymentSeq = string.Empty;
	string m_NaverExtraData = string.Empty;
	string m_NaverSignatureData = string.Empty;
	/// <summary>
	/// Empty means no payload has arrived yet. PurchaseItem_Android polls until it is non-empty,
	/// and NaverInAppCompleted compares it with the receipt's extra field.
	/// </summary>
	public string m_PayloadStr = string.Empty;
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	public void GoogleInAppInitResult( string result ) {
		// Only the exact string "true" counts as success. Anything else, such as "True", stores 2.
		if(result == "true")
		{
			m_InAppNetworkInitializeSuccess = 1;
		}
		else 
		{
			m_InAppNetworkInitializeSuccess = 2;
		}
	}	
	public void iOSInAppInitResult( string result ) {
		// Uses the same mapping as GoogleInAppInitResult and writes the same shared flag.
		if(result == "true")
		{
			m_InAppNetworkInitializeSuccess = 1;
		}
		else 
		{
			m_InAppNetworkInitializeSuccess = 2;
		}
	}	
	public void GoogleInAppBuyItemResult( string strResult ) {
		
		// iOS 에서는 Result를 Return하지 않으므로 무조건, 성공한걸로 리턴된다.
		int ResponseCode = System.Convert.ToInt32(strResult);
		// Convert.ToInt32 throws on a non-numeric string. Only -1005 is handled, so any other code
		// does nothing here.
		switch(ResponseCode)
		{
		case -1005:// IABHELPER_USER_CANCELLED, 유저가 결제창을 닫음.
			
			// 결제 실패
			PurchaseError();
			
			break;
		}
	}	
	public void NaverInAppDataReset(){
		m_NaverPaymentSeq = string.Empty;
		m_NaverExtraData = string.Empty;
		m_NaverSignatureData = string.Empty;
	}
	public void NaverInAppError( string strResult ) {
	
		SimpleJSON.JSONNode ErrorJSON = SimpleJSON.JSON.Parse(strResult);
		string errorCode = ErrorJSON["code"].Value.ToString();
		string errorString =  ErrorJSON["message"].Value.ToString();
		// A non-empty message wins over the code, so the code table below is used only when
		// message is empty.
		if(errorString != string.Empty)
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage( errorString );
		}	
		else if(errorCode == "ERV010")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("판매 중인 상품이 아닙니다.");
		}
		else if(errorCode == "ERV020")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("결제 처리 중 내부 서버 오류가 발생하였습니다.");
		}
		else if(errorCode == "ERV030")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("서비스 중인 앱이 아닙니다.");
		}
		else if(errorCode == "ERV040")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("주문정보 제공 동의가 필요합니다.");
		}
		else if(errorCode == "ERV050")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("결제 내역이 존재하지 않습니다.");
		}
		else if(errorCode == "ERV070")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("중대한 사유로 구매가 차단되었습니다. 네이버 고객 센터로 문의해주세요.");
		}
		else if(errorCode == "ERV090")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("사용자 인증 정보가 필요합니다.");
		}
		else if(errorCode == "ERV099")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("알 수 없는 오류가 발생하였습니다.");
		}
		else if(errorCode == "ERS001")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("결제 준비가 되어 있지 않습니다.");
		}
		else if(errorCode == "ERS002")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("파라미터 정보가 유효하지 않습니다.");
		}
		else if(errorCode == "ERS003")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("결과값이 유효하지 않습니다.");
		}
		else if(errorCode == "ERS008")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("앱스토어 앱과 통신 중 오류가 발생하였습니다.");
		}
		else if(errorCode == "ERS009")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("다른 결제가 진행 중입니다.");
		}
		else if(errorCode == "ERS999")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("알 수 없는 오류가 발생하였습니다.");
		}
		else if(errorCode == "ERA001")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("지원하지 않는 API입니다.");
		}
		else if(errorCode == "ERA002")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("API 처리 중 오류가 발생하였습니다.");
		}
		else if(errorCode == "ERA005")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("간편결제 비밀 번호 입력이 틀렸습니다.");
		}
		else if(errorCode == "ERA006")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("네트워크 오류가 발생하였습니다.");
		}
		else if(errorCode == "ERA008")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("사용자가 로그인을 취소하였습니다.");
		}
		else if(errorCode == "ERA999")
		{
			GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("알 수 없는 오류가 발생하였습니다.");
		}
		
		// This is set for every code, including an unknown code with an empty message, which shows
		// no toast.
		m_ProcessFail = true;
	}
	public void NaverReceivedReceipt( string strResult ) {
		
		// Sets the same success state that the second wait loop in PurchaseItem_Android polls for,
		// so that loop breaks and sends the stored order fields.
		m_CurrentProcess = ePURCHASE_PROCESS.PURCHASE_SUCCESS_FROM_GOOGLE;
	}
	public void NaverPaymentSeq( string strResult ) {
		
		SimpleJSON.JSONNode ReceiptJSON = SimpleJSON.JSON.Parse(strResult);
		m_NaverPaymentSeq = ReceiptJSON["paymentSeq"].Value.ToString();
	}
	public void NaverInAppCanceled( string strResult ) {
		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading_ForPurchase();
		// SetFinalResult(false) also closes the popup, shows the failure popup and sets
		// m_ProcessFail. The cancel toast below is shown after that popup.
		SetFinalResult(false);
		m_CurrentProcess = ePURCHASE_PROCESS.RESPONSE_PURCHASE;
		m_ProcessFail = true;
		GameObject.Find("Game").GetComponent<PluginTest>().ShowToastMessage("결제가 취소되었습니다.");
	}
	public void NaverInAppCompletedSignatureData( string strResult ) {
		
		SimpleJSON.JSONNode ReceiptJSON = SimpleJSON.JSON.Parse(strResult);
		m_NaverSignatureData = ReceiptJSON["signature"].Value.ToString();
	}
	public void NaverInAppCompleted( string strResult ) {
		
		m_CurrentProcess = ePURCHASE_PROCESS.RESPONSE_PURCHASE;
		
		SimpleJSON.JSONNode ReceiptJSON = SimpleJSON.JSON.Parse(strResult);
		string PaymentSeq = ReceiptJSON["receipt"]["paymentSeq"].Value.ToString();
		m_NaverExtraData = ReceiptJSON["receipt"]["extra"].Value.ToString();
		
		// Both checks must match. For example, an empty m_NaverPaymentSeq against a receipt
		// paymentSeq of "123" sets m_ProcessFail. A match leaves the state at RESPONSE_PURCHASE.
		if(m_NaverPaymentSeq==PaymentSeq && m_PayloadStr == m_NaverExtraData)
		{
		}
		else
		{
			/// 결제 결과가 실패입니다.
			/// Payload가 NULL일 경우
			/// GP에 Receipt가 Null일 경우 
			m_ProcessFail = true;
		}
	}
	//===============================================================================
	// 최초 구매 아이템에 대한 결과 값 리턴.
	//===============================================================================
	public void GoogleInAppConsumeResult( string strResult ) {
		
		// 구글에서는 Result 값이 0 이어야 정상적으로 결제된것이다.
		// 애플에서는 Result를 리턴받지 못한다.
		m_CurrentProcess = ePURCHASE_PROCESS.RESPONSE_PURCHASE;
		
		SimpleJSON.JSONNode ReceiptJSON = SimpleJSON.JSON.Parse(strResult);
		
		// Result must be numeric. For example, {"Result":"0",...} reads the four order fields and
		// moves to the success state, while any other number, such as 7, sets m_ProcessFail.
		int ConsumeResult = System.Convert.ToInt32(ReceiptJSON["Result"].Value.ToString());
		
		// iOS 에서는 Result를 Return하지 않으므로 무조건, 성공한걸로 리턴된다.
		switch(ConsumeResult)
		{
		case 0: // IABHELPER_OK
			
			// 구매완료 , 서버로 구매완료했다는 메세지 전송.
			strOrderId = ReceiptJSON["OrderId"].Value.ToString();
			strSku = ReceiptJSON["Sku"].Value.ToString();
			strPurchaseData = ReceiptJSON["purchaseData"].Value.ToString();
			strSignature = ReceiptJSON["signature"].Value.ToString();
			m_CurrentProcess = ePURCHASE_PROCESS.PURCHASE_SUCCESS_FROM_GOOGLE;
			break;
		default:
			
			// 구매실패
			m_ProcessFail = true;
			break;
		}
	}
	
	//===============================================================================
	// Init결과 리턴.
	// 인앱이 최초에 성공했는지 실패했는지를 GameProcess가 확인한다.
	//===============================================================================
	public int GetInAppNetworkConnectSuccess()
	{
		return m_InAppNetworkInitializeSuccess;
	}
	//===============================================================================
	// 구매 진행.
	// 안드로이드, 애플 구분해서 구매프로세스 진행.
	//===============================================================================
	public void PurchaseItem( int ItemType ) 
	{
		// The flag stays set until CheckProcessFail sees a failure or final result, so a second
		// tap during that time is dropped.
		if(m_DoingPurchaseNow) // 구매하는 프로세스 중에 다른 구매 이벤트가 들어오면 무시
		{
			return ;
		}
		
		// 이 변수는 구매 완료후 false로 변환해줘야한다.
		m_DoingPurchaseNow = true;
		if(Application.platform == RuntimePlatform.Android)
		{
			// Started by name so CheckProcessFail can stop it with StopCoroutine(string).
			StartCoroutine("PurchaseItem_Android",ItemType);
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		// The coroutine's first step runs before this line. If init failed, m_ProcessFail is
		// already set, so CheckProcessFail closes this popup on the next frame.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading_ForPurchase();
	}
	//===============================================================================
	// 구매시 Payload 설정.
	//===============================================================================
	public void SetPayload( bool IsSuccess, string Payload ) 
	{
		// 결과가 실패일때  ( 웹상에서 체크에서 Payload를 찍어줘야할 서버가 죽었을 경우 등등. 서버와 연동이 되어있지 않을경우.)
		SetPayload_Android(IsSuccess,Payload);
	}
	//===============================================================================
	// 구매 실패 처리.
	//===============================================================================
	public void PurchaseError() 
	{
		SetFinalResult(false);
	}
	//===============================================================================
	// 최종결과.
	//===============================================================================
	public void SetFinalResult(bool IsSuccess) 
	{
		// SetFinalResult_Android sets m_ProcessFail for both true and false. Every final result,
		// success included, therefore makes CheckProcessFail reset the purchase state.
		SetFinalResult_Android(IsSuccess);
		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading_ForPurchase();

		// 실패했다면...
		if(!IsSuccess)
		{
			//팝업창으로 결제가 실패했습니다.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01( LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25211, 0), null, false  );
		}
	}
	
	//===============================================================================
	// 구매진행중 실패에 대한 처리.
	//===============================================================================
	IEnumerator CheckProcessFail()
	{
		while(true)
		{
			// Checked once per frame, because of the yield below.
			if(m_ProcessFail)
			{
				m_DoingPurchaseNow = false;
				m_ProcessFail = false;
				m_PayloadStr = string.Empty;
				// Clearing the payload and state lets the next PurchaseItem call start from NONE.
				m_CurrentProcess = ePURCHASE_PROCESS.NONE;
				
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading_ForPurchase();
				// Stopped by name, matching the string-based StartCoroutine calls.
				StopCoroutine("PurchaseItem_Android");
				StopCoroutine("PurchaseItem_iOS");
				// Leaving the loop ends this coroutine, so every purchase has to start a new one.
				break;
			}
			yield return null;
		}
	}	
	
	
	// Android
	// Server 통신 Process
	IEnumerator PurchaseItem_Android(int ItemType)
	{
		// Started first so that every failure below, the init check included, is picked up.
		StartCoroutine("CheckProcessFail");
		m_DoingPurchaseNow = true;
		if(m_InAppNetworkInitializeSuccess==1)
		{
			m_ProductID = ItemType;
			m_CurrentProcess = ePURCHASE_PROCESS.WAIT_FOR_PAYLOAD;
			m_PayloadStr = string.Empty;
			// The reply is expected through SetPayload, which fills m_PayloadStr or sets
			// m_ProcessFail.
			CSDataProcessor.Instance().RequestBuyWaterPayLoad(ItemType);
		}
		else
		{
			m_ProcessFail = true;
			yield break;
		}

		
		float WaitTime = 0;
		while(true)
		{	
			
			WaitTime += Time.deltaTime;
			// Counts elapsed frame time. For example, at 60 fps the payload must arrive within
			// about 600 frames or the purchase fails.
			if(WaitTime >= 10.0f)
			{
				m_ProcessFail = true;
				yield break;
			}
			if(m_PayloadStr == string.Empty)
			{
				yield return null;
			}
			else
			{
				break;
			}
		}
		
		m_CurrentProcess = ePURCHASE_PROCESS.REQUEST_PURCHASE;
		// The product id is sent as a string together with the payload received from the server.
		GameObject.Find("Game").GetComponent<PluginTest>().InAppBuyItem(ItemType.ToString(),m_PayloadStr);
		
		WaitTime = 0;
		// This loop has no time check. It ends only when a callback sets
		// PURCHASE_SUCCESS_FROM_GOOGLE or when CheckProcessFail stops this coroutine.
		while(true)
		{
			WaitTime += Time.deltaTime;
			
			
			if(m_CurrentProcess == ePURCHASE_PROCESS.PURCHASE_SUCCESS_FROM_GOOGLE)
			{
				break;
			}
			
			yield return null;
		}
		
		// Uses m_ProductID and the order fields saved by GoogleInAppConsumeResult.
		CSDataProcessor.Instance().RequestBuyWaterForAndroid(m_ProductID,strOrderId,m_PayloadStr,strPurchaseData,strSignature);
	}
	public void SetPayload_Android(bool IsSuccess, string Payload) 
	{
		if(IsSuccess)
		{

			m_PayloadStr = Payload;
		}
		else
		{

			m_ProcessFail = true;
			// Only the local parameter is changed; m_PayloadStr keeps its value until
			// CheckProcessFail clears it.
			Payload = string.Empty;
		}
	}
	public void SetFinalResult_Android(bool IsSuccess) 
	{
		// Sets the flag whatever IsSuccess is, so that CheckProcessFail ends the purchase cycle.
		m_ProcessFail = true;
	}
}
