/*
 * Exercises the loyalty, merchant and referral services end to end, creating fresh customers in
 * each test. A customer earns points through a completed remittance. The customer then redeems
 * them, has a merchant approve the redeem, or cancels it, and the points history is read back to
 * check each change. Each static helper wraps one service: it fills the request, signs a chain of
 * values in that service's own order, and returns the JSON reply or one field of it.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static IXBENEX.Tests.Api;

namespace IXBENEX.Tests
{
    /// <summary>Loyalty, merchants and promotions (group 6) over HTTP; points come from a completed remittance.</summary>
    public class MobLoyaltyTests
    {
        /// <summary>
        /// Sent as the company code in every request and signed into every chain.
        /// </summary>
        const string Cmp = "100";
        // A customer with `points` points: a completed remittance of that many QAR
        static Cust WithPoints(int points)
        {
            Cust c = NewCustomer();
            c.Bene = NewBene(c);
            // The beneficiary is set before Confirmed builds the transaction. The update must
            // answer code 1, or later tests fail for lack of points rather than for what they
            // check.
            Assert.Equal(1, Code(UpdateTxn(c, Confirmed(c, points.ToString()), "3")));
            return c;
        }

        // getPromotionCheckSignatureKey
        static JObject Check(string method, string param, Cust c, string signature = null)
        {
            // This chain signs the company code before the method name and includes the customer
            // id. A signature passed in replaces it, which is how the refusal test sends one
            // signed over another device.
            return Api.Call(method, param, new
            {
                signature = signature ?? Api.Sign(Api.Key, Api.Today, Cmp, method, c.Id, c.Device), serviceName = method,
                dateStamp = Api.Today, companyCode = Cmp, customerID = c.Id, deviceId = c.Device, mobile = c.Mobile
            });
        }

        static JArray History(Cust c) { return (JArray)Check("LoltyPTSHistory", "reqLP", c)["LpHistoryList"]; }

        static JObject Redeem(Cust c, long points, int merchant = 1)
        {
            // Here the method is signed before the company code, and the customer id is left out.
            // The amount is points / 100 in integer division: 3000 points send 30, and 2997 send
            // 29.
            return Api.Call("AddCustomerLoyaltyRedeem", "loyalityPointRedeemRequest", new
            {
                signature = Api.Sign(Api.Key, Api.Today, "AddCustomerLoyaltyRedeem", Cmp, c.Device), serviceName = "AddCustomerLoyaltyRedeem",
                dateStamp = Api.Today, companyCode = Cmp, deviceId = c.Device, CUSTID = long.Parse(c.Id), LPPOINTS = points,
                LPREDEEMAMOUNT = points / 100, LPCUSTMERCHANT = merchant
            });
        }

        static string RefNo(JObject redeem)
        {
            Assert.Equal(1, Code(redeem));
            return (string)redeem["CustLtMail"][0]["refno"];
        }

        // getLoyalityStatusSignatureKey
        static JObject Status(string method, string param, Cust user, string refNo, int? merchant = null)
        {
            // Used for both merchant approval and customer cancellation, which differ only in
            // method and parameter name. The reference is signed as text but sent as a long, and a
            // missing merchant goes out as 0.
            return Api.Call(method, param, new
            {
                signature = Api.Sign(Api.Key, Api.Today, method, user.Id, Cmp, user.Device, refNo), serviceName = method, dateStamp = Api.Today,
                companyCode = Cmp, deviceId = user.Device, custid = long.Parse(user.Id), refno = long.Parse(refNo), merchantid = merchant ?? 0
            });
        }

        static JArray MerchantList(Cust user, string merchant)
        {
            // The as cast gives null when the reply has no LpMerchantApproveList array, so callers
            // guard the result where the list may be absent.
            return Api.Call("DisplayMerchantList", "MerchantList", new
            {
                signature = Api.Sign(Api.Key, Api.Today, "DisplayMerchantList", user.Id, Cmp, user.Device, merchant), serviceName = "DisplayMerchantList",
                dateStamp = Api.Today, companyCode = Cmp, deviceId = user.Device, merchantID = merchant, customerID = user.Id
            })["LpMerchantApproveList"] as JArray;
        }

        static JObject AddPromotion(Cust c, string mobile)
        {
            // The referred mobile is signed where other chains have the customer id, while the
            // customer id still goes in the body.
            return Api.Call("AddPromotion", "req", new
            {
                signature = Api.Sign(Api.Key, Api.Today, "AddPromotion", mobile, Cmp, c.Device), serviceName = "AddPromotion", dateStamp = Api.Today,
                companyCode = Cmp, customerId = c.Id, deviceId = c.Device, mobile = mobile, description = "Join me on IXBE"
            });
        }

        static string Confirm(Cust friend, string referrer)
        {
            // referedcustomerID names the customer the friend claims referred them. The chain
            // signs the friend's mobile.
            return (string)Api.Call("PromotionConfirm", "reqConfirmPromotion", new
            {
                signature = Api.Sign(Api.Key, Api.Today, "PromotionConfirm", friend.Mobile, Cmp, friend.Device), serviceName = "PromotionConfirm",
                dateStamp = Api.Today, companyCode = Cmp, referedcustomerID = referrer, customerID = friend.Id, deviceId = friend.Device,
                mobile = friend.Mobile
            })["flag"];
        }

        static string PromoCode(Cust c, string code)
        {
            return (string)Api.Call("VerifyPromotionCode", "objPromo", new
            {
                signature = Api.Sign(Api.Key, Api.Today, "VerifyPromotionCode", c.Id, Cmp, c.Device), serviceName = "VerifyPromotionCode",
                dateStamp = Api.Today, companyCode = Cmp, customerID = c.Id, customerUniqueID = code, DeviceId = c.Device
            })["flag"];
        }

        [Fact]
        public void LoltyPTSHistory_ListsThePointsOfACompletedRemittance()
        {
            // Single fails the test unless the new customer's history holds exactly one row, the
            // remittance collecting 3300 points.
            JObject row = (JObject)History(WithPoints(3300)).Single();
            Assert.Equal("Remittance", (string)row["txtSrc"]);
            Assert.Equal("3300", (string)row["collPts"]);
            Assert.StartsWith("1000", (string)row["txnRefNo"]);
        }

        [Fact]
        public void DisplayLPartnerList_ListsTheMerchants()
        {
            // A fixed customer and device are used instead of a new customer. Merchant id 2 in the
            // redeem tests answers with the second name of this list.
            JObject d = Api.Call("DisplayLPartnerList", "objLpcmpy", new
            {
                signature = Api.Sign(Api.Key, Api.Today, "DisplayLPartnerList", "10001", Cmp, "DEV-LP"), serviceName = "DisplayLPartnerList",
                dateStamp = Api.Today, companyCode = Cmp, customerID = "10001", DeviceId = "DEV-LP"
            });
            Assert.Equal(new[] { "City Center Supermarket", "Doha Electronics" }, d["LpCmpyList"].Select(p => (string)p["LpCmpyName"]));
            Assert.Equal("M001", (string)d["LpCmpyList"][0]["LPCode"]);
        }

        [Fact]
        public void AddCustomerLoyaltyRedeem_StoresAPendingRedeemWithinTheRules()
        {
            Cust c = WithPoints(4000);
            Assert.Equal(5, Code(Redeem(c, 2997)));   // under 3000
            Assert.Equal(4, Code(Redeem(c, 3001)));   // not a multiple of 3
            // The two refusals took no points, so 3000 of the 4000 can still be redeemed. The
            // history's first row is then this redeem, pending with status 0.
            JObject d = Redeem(c, 3000, 2);
            Assert.Equal("Doha Electronics", (string)d["CustLtMail"][0]["merchantname"]);
            JObject row = (JObject)History(c).First();
            Assert.Equal(new[] { RefNo(d), "3000", "0", "2" }, new[] { "code", "redemPts", "statsvalue", "merchantid" }.Select(k => (string)row[k]));
            // 4000 - 3000 leaves 1000, too few for another 3000, so the same request now answers
            // code 3.
            Assert.Equal(3, Code(Redeem(c, 3000)));   // 1000 points left
        }

        [Fact]
        public void AddMerchantRedeemApprove_ApprovesAPendingRedeemOnceAtItsMerchant()
        {
            Cust c = WithPoints(3000), merchant = NewCustomer();
            string refNo = RefNo(Redeem(c, 3000));
            // The redeem was made at merchant 1 by default, so approving it at merchant 2 answers
            // code 3.
            Assert.Equal(3, Code(Status("AddMerchantRedeemApprove", "MerchantRedeemApprove", merchant, refNo, 2)));
            JObject d = Status("AddMerchantRedeemApprove", "MerchantRedeemApprove", merchant, refNo, 1);
            Assert.Equal(1, Code(d));
            Assert.Equal("3000", (string)d["MerAppLtMail"][0]["lppoints"]);
            // A second approval of the same reference answers code 3, and the history row's status
            // has moved from 0 to 1.
            Assert.Equal(3, Code(Status("AddMerchantRedeemApprove", "MerchantRedeemApprove", merchant, refNo, 1)));
            Assert.Equal("1", (string)History(c).First()["statsvalue"]);
        }

        [Fact]
        public void DisplayMerchantList_ListsTheRedeemsAtTheMerchant()
        {
            Cust c = WithPoints(3000), merchant = NewCustomer();
            string refNo = RefNo(Redeem(c, 3000, 2));
            // The row is picked by reference number, since the merchant list may hold other
            // redeems. The same redeem must be absent from merchant 1's list.
            JObject row = (JObject)MerchantList(merchant, "2").Single(r => (string)r["refno"] == refNo);
            Assert.Equal(new[] { c.Id, "3000", "0" }, new[] { "custid", "points", "status" }.Select(k => (string)row[k]));
            Assert.DoesNotContain(MerchantList(merchant, "1") ?? new JArray(), r => (string)r["refno"] == refNo);
        }

        [Fact]
        public void UpdateCustomerLoyaltyStatus_CancelsTheCustomersPendingRedeemAndGivesThePointsBack()
        {
            Cust c = WithPoints(3000), other = NewCustomer();
            string refNo = RefNo(Redeem(c, 3000));
            // Another customer cannot cancel the redeem. After the owner cancels, a repeat answers
            // code 3, and the returned 3000 points allow a new redeem.
            Assert.Equal(3, Code(Status("UpdateCustomerLoyaltyStatus", "ChangeCustomerLoyaltyStatus", other, refNo)));
            JObject d = Status("UpdateCustomerLoyaltyStatus", "ChangeCustomerLoyaltyStatus", c, refNo);
            Assert.Equal(1, Code(d));
            Assert.Equal(refNo, (string)d["CustCancelLtMail"][0]["refno"]);
            Assert.Equal(3, Code(Status("UpdateCustomerLoyaltyStatus", "ChangeCustomerLoyaltyStatus", c, refNo)));
            Assert.Equal(1, Code(Redeem(c, 3000)));
        }

        [Fact]
        public void AddPromotion_StoresAReferralOfAMobileThatIsNoCustomerOnce()
        {
            Cust a = NewCustomer(), b = NewCustomer();
            string friend = "974" + Rnd(10000000, 99999999);
            // Flag 1 stores the referral, 2 answers a second referral of the same mobile, and 3
            // answers a mobile that already belongs to a customer.
            Assert.Equal("1", (string)AddPromotion(a, friend)["flag"]);
            Assert.Equal("2", (string)AddPromotion(b, friend)["flag"]);
            Assert.Equal("3", (string)AddPromotion(a, b.Mobile)["flag"]);
        }

        [Fact]
        public void PromotionConfirm_TheFriendConfirmsWhoReferredThem()
        {
            Cust a = NewCustomer(), b = NewCustomer();
            string mobile = "974" + Rnd(10000000, 99999999);
            AddPromotion(a, mobile);
            // Before the friend registers, the referral shows status 0 and an empty customer id.
            JObject row = (JObject)Check("ExistReferalFriendList", "reqRefredList", a)["ReferalPromoCustList"].Single();
            Assert.Equal(new[] { mobile, "0", "" }, new[] { "Mobile", "ReferalStatus", "CustomerID" }.Select(k => (string)row[k]));
            Cust friend = NewCustomer(mobile: mobile);
            row = (JObject)Check("PromotionReferalFriendList", "reqCheckPromotion", friend)["ReferalPromoCustList"].Single();
            Assert.Equal(new[] { a.Id, a.Mobile, "0" }, new[] { "CustomerID", "Mobile", "ReferalStatus" }.Select(k => (string)row[k]));
            // A wrong referrer answers "0", the true one "1", and a repeat "0". The referrer's row
            // then carries the friend's id and status 1.
            Assert.Equal("0", Confirm(friend, b.Id));
            Assert.Equal("1", Confirm(friend, a.Id));
            Assert.Equal("0", Confirm(friend, a.Id));
            row = (JObject)Check("ExistReferalFriendList", "reqRefredList", a)["ReferalPromoCustList"].Single();
            Assert.Equal(new[] { friend.Id, "1" }, new[] { "CustomerID", "ReferalStatus" }.Select(k => (string)row[k]));
        }

        [Fact]
        public void VerifyPromotionCode_TakesAnotherCustomersId()
        {
            Cust a = NewCustomer(), b = NewCustomer();
            // Only another customer's real id passes. The caller's own id and an altered id both
            // answer "0".
            Assert.Equal("1", PromoCode(b, a.Id));
            Assert.Equal("0", PromoCode(b, b.Id));
            Assert.Equal("0", PromoCode(b, "X" + a.Id));
        }

        [Fact]
        public void WrongSignature_IsRefused()
        {
            Cust a = NewCustomer();
            // The request carries the customer's device but is signed over another one, so that
            // mismatch alone must cause the refusal.
            JObject d = Check("LoltyPTSHistory", "reqLP", a, Api.Sign(Api.Key, Api.Today, Cmp, "LoltyPTSHistory", a.Id, "OTHER-DEVICE"));
            Assert.Equal("Authentication is failed", (string)d["ApiResponse"]["Details"]);
        }
    }
}
