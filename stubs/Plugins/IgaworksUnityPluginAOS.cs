// Stand-in for the IGAWorks Android plug-in (IgaworksUnityPluginAOS: analytics, Adbrix, LiveOps
// push and popups, coupons). Plain: the analytics and live-ops calls do nothing, and a coupon
// check reports, on the next frame, that the coupon is not valid.
namespace IgaworksUnityAOS
{
	public static class IgaworksUnityPluginAOS
	{
		public delegate void CouponSucceed(string msg, int itemKey, string itemName, long quantity);
		public delegate void CouponFailed(string msg);

		public static CouponSucceed OnSendCouponSucceed;
		public static CouponFailed OnSendCouponFailed;

		public static void InitPlugin()
		{
		}

		public static class Common
		{
			public static void startApplication()
			{
			}

			public static void startSession()
			{
			}

			public static void endSession()
			{
			}

			public static void setUserId(string userId)
			{
			}
		}

		public static class LiveOps
		{
			public static void initialize()
			{
			}

			public static void requestPopupResource()
			{
			}

			public static void resume()
			{
			}

			public static void showPopUp(string spaceKey)
			{
			}

			public static void setNormalClientPushEvent(int deliveryTime, string bodyText, int eventId, bool alwaysIsShown)
			{
			}

			public static void cancelClientPushEvent(int eventId)
			{
			}

			public static void setTargetingData(string key, int value)
			{
			}

			public static void setTargetingData(string key, string value)
			{
			}

			public static void setNotificationIconName(string name)
			{
			}

			public static void enableService(bool enable)
			{
			}
		}

		public static class Adbrix
		{
			public static void firstTimeExperience(string activityName)
			{
			}

			public static void retention(string activityName)
			{
			}

			public static void buy(string activityName)
			{
			}
		}

		public static class Coupon
		{
			/// <summary>
			/// The code is never sent anywhere, unlike the IGAWorks coupon service, which checks it
			/// on its server; this stub always reports failure, with a message built from the code
			/// itself.
			/// </summary>
			public static void checkCoupon(string couponCode)
			{
				PluginCallbacks.Post(() =>
				{
					if (OnSendCouponFailed != null)
					{
						OnSendCouponFailed("Invalid coupon: " + couponCode);
					}
				});
			}
		}
	}
}
