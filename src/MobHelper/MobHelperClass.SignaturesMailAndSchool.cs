/*
 * Authenticates mobile-service requests by rebuilding a signature from selected request fields and
 * comparing it with the one the client sent. The same file builds mail bodies from template files,
 * hands mail and SMS work to background delegates, and serves school list, school fee, student and
 * receipt requests. Each key method seeds a chain of HmacSHA256 calls with the bytes of keystring,
 * feeds in its fields in a fixed order and ends with the literal "SignatureVersion4". The paired
 * Verify method Base64-encodes that result and compares it, trimmed, with the received value. The
 * school handlers verify first and query the logic layer only when the check passes, then write a
 * developer log when the IsDeveloperLogRequired setting is "Y". Each handler stores a new
 * TORNENO_LOGIC in the shared logic field before using it, and writeLog later uses that same
 * instance.
 */
namespace IXBENEX.MobHelper
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Remoting.Messaging;
    using System.Data;
    using System.IO;
    using IXBENEX.MobDAL;
    using System.Data.SqlClient;
    using System.Net;
    using IXBENEX.OnlineMails;
    using System.Net.Mail;
    using IXBENEX.OnlineMailFactorys;
    using IXBENEX.MobBLL;
    using System.Web;
    using Newtonsoft.Json;
    using System.Configuration;
    using System.Text;
    using System.Security.Cryptography;
    public partial class MobHelperClass
    {


        #region Signature Verification- School      

        /// <summary>
        /// Derives the school key: the UTF-8 bytes of keystring start a chain of HmacSHA256 calls
        /// over dateStamp, CompanyCode, serviceName, CustomerID and deviceID, in that order. Each
        /// call takes the previous step's bytes as its second argument, and the chain ends with the
        /// literal "SignatureVersion4". A client must hash in this same order. Swapping two values,
        /// for example passing the company code where the service name belongs, gives a different
        /// key even though the same strings are hashed.
        /// </summary>
        private byte[] getSchoolSignatureKey(string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {
            // keystring is the root of every chain in this file, and each key method repeats the
            // same literal. Changing it in one method alters only that method's signatures.
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            // ToCharArray followed by GetBytes(char[]) yields the same bytes as encoding the
            // string directly.
            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, signatureString);
            byte[] kCmpyCode = HmacSHA256(CompanyCode, kDate);
            byte[] kServiceCode = HmacSHA256(serviceName, kCmpyCode);
            byte[] kCustID = HmacSHA256(CustomerID, kServiceCode);
            byte[] kdeviceID = HmacSHA256(deviceID, kCustID);
            // The fixed final label is applied after all request fields. The returned bytes are
            // what VerifySignatureForSchoolData Base64-encodes.
            byte[] kSigning = HmacSHA256("SignatureVersion4", kdeviceID);


            return kSigning;
        }

        /// <summary>
        /// Recomputes the school key and returns true only when its Base64 form equals
        /// signatureReceived, with both trimmed. string.Equals is ordinal and case-sensitive, so
        /// "abc=" and "ABC=" do not match. If HmacSHA256 returns the standard 32-byte digest, the
        /// expected string is 44 characters long: 32 bytes are 10 full 3-byte groups plus 2 left
        /// over, which makes 11 Base64 groups with one '=' pad.
        /// </summary>
        private bool VerifySignatureForSchoolData(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getSchoolSignatureKey(dateStamp, serviceName, CustomerID, CompanyCode, deviceID)).Trim();


            // Trimming both sides tolerates leading or trailing whitespace in the client value. A
            // null signatureReceived throws NullReferenceException on Trim instead of returning
            // false.
            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region Signature Verification- Change Password

        /// <summary>
        /// Hashes in exactly the school order (date, company, service, customer, device), so for
        /// identical inputs this key equals the school key byte for byte.
        /// </summary>
        private byte[] getChangePwdSignatureKey(string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, signatureString);
            byte[] kCmpyCode = HmacSHA256(CompanyCode, kDate);
            byte[] kServiceCode = HmacSHA256(serviceName, kCmpyCode);
            byte[] kCustID = HmacSHA256(CustomerID, kServiceCode);
            byte[] kdeviceID = HmacSHA256(deviceID, kCustID);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kdeviceID);


            return kSigning;
        }

        /// <summary>
        /// Same Base64-and-trim comparison as the school verifier, built on the change-password
        /// key.
        /// </summary>
        private bool VerifySignatureForChangePasswrd(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getChangePwdSignatureKey(dateStamp, serviceName, CustomerID, CompanyCode, deviceID)).Trim();


            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region Sinature Verification- Promotion Info

        /// <summary>
        /// The parameter list starts with CustomerID and ends with serviceName, yet the hashing
        /// inside still runs date, company, service, customer, device. Callers pass arguments by
        /// position in this parameter order, not in the hashing order.
        /// </summary>
        private byte[] getPromotionCheckSignatureKey(string CustomerID, string CompanyCode, string deviceID, string dateStamp, string serviceName)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, signatureString);
            byte[] kCmpyCode = HmacSHA256(CompanyCode, kDate);
            byte[] kServiceCode = HmacSHA256(serviceName, kCmpyCode);
            byte[] kCustID = HmacSHA256(CustomerID, kServiceCode);
            byte[] kDeviceId = HmacSHA256(deviceID, kCustID);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceId);

            return kSigning;
        }

        private bool VerifySignatureForPromotionCheck(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {

            bool result = false;
            // Arguments are reordered here to fit getPromotionCheckSignatureKey's parameter list.
            // Convert.ToString on a string returns the same string.
            string signatureKey = Convert.ToBase64String(getPromotionCheckSignatureKey(Convert.ToString(CustomerID), CompanyCode, deviceID, dateStamp, serviceName)).Trim();


            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Uses a different order from the school key: date, service, customer, company, device. A
        /// client that hashed in the school order fails this check even with correct values.
        /// </summary>
        private byte[] getPromoCodeSignatureKey(string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDateStamp = HmacSHA256(dateStamp, signatureString);
            byte[] kServiceName = HmacSHA256(serviceName, kDateStamp);
            byte[] kCustomerID = HmacSHA256(CustomerID, kServiceName);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kCustomerID);
            byte[] kDeviceID = HmacSHA256(deviceID, kCompanyCode);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceID);

            return kSigning;
        }

        /// <summary>
        /// Passes the promo-code fields in the order getPromoCodeSignatureKey declares them and
        /// compares the trimmed Base64 strings.
        /// </summary>
        private bool VerifySignatureForPromoCode(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getPromoCodeSignatureKey(dateStamp, serviceName, CustomerID, CompanyCode, deviceID)).Trim();

            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Follows the promo-code order but puts the mobile number where the customer ID would be:
        /// date, service, mobile, company, device.
        /// </summary>
        private byte[] getAddPromotionSignatureKey(string dateStamp, string serviceName, string mobile, string CompanyCode, string deviceID)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDateStamp = HmacSHA256(dateStamp, signatureString);
            byte[] kServiceName = HmacSHA256(serviceName, kDateStamp);
            byte[] kMobile = HmacSHA256(mobile, kServiceName);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kMobile);
            byte[] kDeviceID = HmacSHA256(deviceID, kCompanyCode);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceID);

            return kSigning;
        }

        /// <summary>
        /// True only when the trimmed Base64 of the add-promotion key equals the trimmed received
        /// signature.
        /// </summary>
        private bool VerifySignatureForAddPromotion(string signatureReceived, string dateStamp, string serviceName, string mobile, string CompanyCode, string deviceID)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getAddPromotionSignatureKey(dateStamp, serviceName, mobile, CompanyCode, deviceID)).Trim();

            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region Sinature Verification- Registration

        /// <summary>
        /// The registration key has no customer field. It hashes date, company, service and
        /// deviceId, four fields, before the final label.
        /// </summary>
        private byte[] getRegSignatureKey(string dateStamp, string serviceName, string deviceId, string CompanyCode)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, signatureString);
            byte[] kCmpyCode = HmacSHA256(CompanyCode, kDate);
            byte[] kServiceCode = HmacSHA256(serviceName, kCmpyCode);
            byte[] kDeviceId = HmacSHA256(deviceId, kServiceCode);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceId);

            return kSigning;
        }

        /// <summary>
        /// DeviceId comes before CompanyCode here, matching getRegSignatureKey's parameter list
        /// rather than its hashing order.
        /// </summary>
        private bool VerifySignatureForRegistrationData(string signatureReceived, string dateStamp, string serviceName, string DeviceId, string CompanyCode)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getRegSignatureKey(dateStamp, serviceName, DeviceId, CompanyCode)).Trim();


            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Chains eight request values: date, service, mobile, company, device, nationality, ID
        /// number and name. Every one is signed, so changing any of them, for example correcting
        /// the name, changes the expected signature.
        /// </summary>
        private byte[] getAddCustomerSignatureKey(string dateStamp, string serviceName, string CustomerMobileNo, string CompanyCode, string deviceID, string CustomerNationality, string CustomerIDNo, string CustomerName)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDateStamp = HmacSHA256(dateStamp, signatureString);
            byte[] kServiceName = HmacSHA256(serviceName, kDateStamp);
            byte[] kCustomerMobileNo = HmacSHA256(CustomerMobileNo, kServiceName);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kCustomerMobileNo);
            byte[] kDeviceID = HmacSHA256(deviceID, kCompanyCode);
            byte[] kCustomerNationality = HmacSHA256(CustomerNationality, kDeviceID);
            byte[] kCustomerIDNo = HmacSHA256(CustomerIDNo, kCustomerNationality);
            byte[] kCustomerName = HmacSHA256(CustomerName, kCustomerIDNo);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kCustomerName);

            return kSigning;
        }

        /// <summary>
        /// Forwards all eight fields positionally. Reordering any argument here changes the chain
        /// and fails every request.
        /// </summary>
        private bool VerifySignatureForAddCustomerData(string signatureReceived, string dateStamp, string serviceName, string CustomerMobileNo, string CompanyCode, string deviceID, string CustomerNationality, string CustomerIDNo, string CustomerName)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getAddCustomerSignatureKey(dateStamp, serviceName, CustomerMobileNo, CompanyCode, deviceID, CustomerNationality, CustomerIDNo, CustomerName)).Trim();

            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The OTP value itself is part of the signed chain (date, service, company, OTP). A
        /// request carrying a different OTP therefore needs a different signature.
        /// </summary>
        private byte[] getCustOTPSignatureKey(string dateStamp, string serviceName, string CompanyCode, string OTP)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDateStamp = HmacSHA256(dateStamp, signatureString);
            byte[] kServiceName = HmacSHA256(serviceName, kDateStamp);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kServiceName);
            byte[] kOTP = HmacSHA256(OTP, kCompanyCode);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kOTP);

            return kSigning;
        }

        /// <summary>
        /// Compares the trimmed Base64 of the OTP key with the trimmed received signature.
        /// </summary>
        private bool VerifySignatureForCustOTP(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string OTP)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getCustOTPSignatureKey(dateStamp, serviceName, CompanyCode, OTP)).Trim();

            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Resend-OTP key order: date, service, company, customer. No device or OTP is included.
        /// </summary>
        private byte[] getCustResendOTPSignatureKey(string dateStamp, string serviceName, string CompanyCode, string CustomerID)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDateStamp = HmacSHA256(dateStamp, signatureString);
            byte[] kServiceName = HmacSHA256(serviceName, kDateStamp);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kServiceName);
            byte[] kCustomerID = HmacSHA256(CustomerID, kCompanyCode);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kCustomerID);

            return kSigning;
        }

        /// <summary>
        /// True only on an exact, case-sensitive match after trimming.
        /// </summary>
        private bool VerifySignatureForCustResendOTP(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string CustomerID)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getCustResendOTPSignatureKey(dateStamp, serviceName, CompanyCode, CustomerID)).Trim();

            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region Common- Signature Verification

        #region Beneficiary

        /// <summary>
        /// Beneficiary key order: date, company, service, customer. It has no device field, unlike
        /// the add and update keys below.
        /// </summary>
        private byte[] getBeneSignatureKey(string dateStamp, string serviceName, string CustomerID, string CompanyCode)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, signatureString);
            byte[] kCmpyCode = HmacSHA256(CompanyCode, kDate);
            byte[] kServiceCode = HmacSHA256(serviceName, kCmpyCode);
            byte[] kCustID = HmacSHA256(CustomerID, kServiceCode);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kCustID);

            return kSigning;
        }

        private bool VerifySignatureForBeneData(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode)
        {

            bool result = false;
            // Convert.ToString leaves a string CustomerID unchanged. The comparison below follows
            // the same trimmed, ordinal rule as the other verifiers.
            string signatureKey = Convert.ToBase64String(getBeneSignatureKey(dateStamp, serviceName, Convert.ToString(CustomerID), CompanyCode)).Trim();


            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Update key chains six fields: date, service, customer, company, device and beneficiary
        /// ID. A signature made for one beneficiary does not verify for another.
        /// </summary>
        private byte[] getBeneUpdateSignatureKey(string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID, string BeneID)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDateStamp = HmacSHA256(dateStamp, signatureString);
            byte[] kServiceName = HmacSHA256(serviceName, kDateStamp);
            byte[] kCustomerID = HmacSHA256(CustomerID, kServiceName);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kCustomerID);
            byte[] kDeviceID = HmacSHA256(deviceID, kCompanyCode);
            byte[] kBeneID = HmacSHA256(BeneID, kDeviceID);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kBeneID);

            return kSigning;
        }

        /// <summary>
        /// Forwards the six update fields positionally and compares the trimmed Base64 strings.
        /// </summary>
        private bool VerifySignatureForBeneUpdateData(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID, string BeneID)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getBeneUpdateSignatureKey(dateStamp, serviceName, CustomerID, CompanyCode, deviceID, BeneID)).Trim();

            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Same order as the promo-code and receipt keys: date, service, customer, company, device.
        /// </summary>
        private byte[] getAddBeneSignatureKey(string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDateStamp = HmacSHA256(dateStamp, signatureString);
            byte[] kServiceName = HmacSHA256(serviceName, kDateStamp);
            byte[] kCustomerID = HmacSHA256(CustomerID, kServiceName);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kCustomerID);
            byte[] kDeviceID = HmacSHA256(deviceID, kCompanyCode);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceID);

            return kSigning;
        }

        /// <summary>
        /// True only when the trimmed Base64 of the add-beneficiary key matches the trimmed
        /// received value.
        /// </summary>
        private bool VerifySignatureForAddBeneData(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getAddBeneSignatureKey(dateStamp, serviceName, CustomerID, CompanyCode, deviceID)).Trim();

            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region Receipt

        /// <summary>
        /// Receipt key order: date, service, customer, company, device. FetchTXNSchoolReceipt
        /// relies on this check.
        /// </summary>
        private byte[] getReceiptSignatureKey(string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDateStamp = HmacSHA256(dateStamp, signatureString);
            byte[] kServiceName = HmacSHA256(serviceName, kDateStamp);
            byte[] kCustomerID = HmacSHA256(CustomerID, kServiceName);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kCustomerID);
            byte[] kDeviceID = HmacSHA256(deviceID, kCompanyCode);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceID);

            return kSigning;
        }

        /// <summary>
        /// Rebuilds the receipt key and compares it the same way as the other verifiers.
        /// </summary>
        private bool VerifySignatureForReceipt(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getReceiptSignatureKey(dateStamp, serviceName, CustomerID, CompanyCode, deviceID)).Trim();

            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region Transaction Status

        /// <summary>
        /// Chains eight values: date, company, service, customer, device, remitter, status and
        /// transaction reference. Because Status is signed, a signature made for one status value
        /// fails for any other.
        /// </summary>
        private byte[] getTransactionStatusSignatureKey(string dateStamp, string CompanyCode, string serviceName, string CustomerID, string deviceID, string RemitterID, string Status, string txnRefNo)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDateStamp = HmacSHA256(dateStamp, signatureString);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kDateStamp);
            byte[] kServiceName = HmacSHA256(serviceName, kCompanyCode);
            byte[] kCustomerID = HmacSHA256(CustomerID, kServiceName);
            byte[] kDeviceID = HmacSHA256(deviceID, kCustomerID);
            byte[] kRemitterID = HmacSHA256(RemitterID, kDeviceID);
            byte[] kStatus = HmacSHA256(Status, kRemitterID);
            byte[] kTxnRefNo = HmacSHA256(txnRefNo, kStatus);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kTxnRefNo);

            return kSigning;
        }

        /// <summary>
        /// CompanyCode precedes serviceName in this parameter list, matching the hashing order of
        /// getTransactionStatusSignatureKey.
        /// </summary>
        private bool VerifySignatureForTransactionStatusUpdate(string signatureReceived, string dateStamp, string CompanyCode, string serviceName, string CustomerID, string deviceID, string RemitterID, string Status, string txnRefNo)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getTransactionStatusSignatureKey(dateStamp, CompanyCode, serviceName, CustomerID, deviceID, RemitterID, Status, txnRefNo)).Trim();

            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region Contact Us

        /// <summary>
        /// Contact-us key order: date, service, mobile, company, device, the same chain as the
        /// add-promotion key.
        /// </summary>
        private byte[] getAddContactUsSignatureKey(string dateStamp, string serviceName, string mobile, string CompanyCode, string deviceID)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDateStamp = HmacSHA256(dateStamp, signatureString);
            byte[] kServiceName = HmacSHA256(serviceName, kDateStamp);
            byte[] kMobile = HmacSHA256(mobile, kServiceName);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kMobile);
            byte[] kDeviceID = HmacSHA256(deviceID, kCompanyCode);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceID);

            return kSigning;
        }

        /// <summary>
        /// Compares the trimmed Base64 of the contact-us key with the trimmed received signature.
        /// </summary>
        private bool VerifySignatureForAddContactUs(string signatureReceived, string dateStamp, string serviceName, string mobile, string CompanyCode, string deviceID)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getAddContactUsSignatureKey(dateStamp, serviceName, mobile, CompanyCode, deviceID)).Trim();

            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region Feedback

        /// <summary>
        /// Hashes exactly as the contact-us key does, so the two keys differ only through the
        /// serviceName value passed in.
        /// </summary>
        private byte[] getAddFeedbackSignatureKey(string dateStamp, string serviceName, string mobile, string CompanyCode, string deviceID)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDateStamp = HmacSHA256(dateStamp, signatureString);
            byte[] kServiceName = HmacSHA256(serviceName, kDateStamp);
            byte[] kMobile = HmacSHA256(mobile, kServiceName);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kMobile);
            byte[] kDeviceID = HmacSHA256(deviceID, kCompanyCode);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceID);

            return kSigning;
        }

        /// <summary>
        /// True only on an exact, case-sensitive match after trimming.
        /// </summary>
        private bool VerifySignatureForAddFeedback(string signatureReceived, string dateStamp, string serviceName, string mobile, string CompanyCode, string deviceID)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getAddFeedbackSignatureKey(dateStamp, serviceName, mobile, CompanyCode, deviceID)).Trim();

            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region Loyality Redeem

        /// <summary>
        /// Loyalty-redeem key order: date, service, company, device. No customer or mobile field is
        /// signed.
        /// </summary>
        private byte[] getLoyalityRedeemSignatureKey(string dateStamp, string serviceName, string CompanyCode, string deviceID)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDateStamp = HmacSHA256(dateStamp, signatureString);
            byte[] kServiceName = HmacSHA256(serviceName, kDateStamp);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kServiceName);
            byte[] kDeviceID = HmacSHA256(deviceID, kCompanyCode);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceID);

            return kSigning;
        }

        /// <summary>
        /// Rebuilds the loyalty-redeem key from four fields and compares the Base64 strings.
        /// </summary>
        private bool VerifySignatureForAddCustomerLoyalityRedeem(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getLoyalityRedeemSignatureKey(dateStamp, serviceName, CompanyCode, deviceID)).Trim();

            if (signatureKey.Trim().Equals(signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region Product

        /// <summary>
        /// Reads the fields straight from the request object and hashes dateStamp, cmpyCode,
        /// serviceName, currency, DeliveryType and DestCountry, in that order.
        /// </summary>
        private byte[] getProductSignatureKey(FetchProductRequest reqBeneProduct)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDate = HmacSHA256(reqBeneProduct.dateStamp, signatureString);
            byte[] kCmpyCode = HmacSHA256(reqBeneProduct.cmpyCode, kDate);
            byte[] kServiceCode = HmacSHA256(reqBeneProduct.serviceName, kCmpyCode);
            byte[] kCurrency = HmacSHA256(reqBeneProduct.currency, kServiceCode);
            byte[] kDeliveryType = HmacSHA256(reqBeneProduct.DeliveryType, kCurrency);
            byte[] kDestCountry = HmacSHA256(reqBeneProduct.DestCountry, kDeliveryType);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDestCountry);

            return kSigning;
        }

        /// <summary>
        /// The request object carries both the signed fields and signatureReceived. A null
        /// signatureReceived throws on Trim.
        /// </summary>
        private bool VerifySignatureForProductData(FetchProductRequest reqBeneProduct)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getProductSignatureKey(reqBeneProduct)).Trim();


            if (signatureKey.Trim().Equals(reqBeneProduct.signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region Branch
        /// <summary>
        /// Branch key: dateStamp, cmpyCode, serviceName, customerID, DeviceId, the same order as
        /// the school key but read from the request object.
        /// </summary>
        private byte[] getBranchSignatureKey(FetchBranchRequest objBranch)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDate = HmacSHA256(objBranch.dateStamp, signatureString);
            byte[] kCmpyCode = HmacSHA256(objBranch.cmpyCode, kDate);
            byte[] kServiceCode = HmacSHA256(objBranch.serviceName, kCmpyCode);
            byte[] kCustomerID = HmacSHA256(objBranch.customerID, kServiceCode);
            byte[] kDeviceId = HmacSHA256(objBranch.DeviceId, kCustomerID);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceId);

            return kSigning;
        }

        /// <summary>
        /// Compares the Base64 of the branch key with the request's own signatureReceived, both
        /// trimmed.
        /// </summary>
        private bool VerifySignatureForBranchData(FetchBranchRequest reqBeneBranch)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getBranchSignatureKey(reqBeneBranch)).Trim();


            if (signatureKey.Trim().Equals(reqBeneBranch.signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region Bank
        /// <summary>
        /// Bank key uses the same five fields and order as the branch key.
        /// </summary>
        private byte[] getBankSignatureKey(FetchBankRequest objBank)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDate = HmacSHA256(objBank.dateStamp, signatureString);
            byte[] kCmpyCode = HmacSHA256(objBank.cmpyCode, kDate);
            byte[] kServiceCode = HmacSHA256(objBank.serviceName, kCmpyCode);
            byte[] kCustomerID = HmacSHA256(objBank.customerID, kServiceCode);
            byte[] kDeviceId = HmacSHA256(objBank.DeviceId, kCustomerID);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceId);

            return kSigning;
        }

        /// <summary>
        /// True only when the trimmed Base64 of the bank key equals the request's trimmed
        /// signatureReceived.
        /// </summary>
        private bool VerifySignatureForBankData(FetchBankRequest reqBeneBank)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getBankSignatureKey(reqBeneBank)).Trim();


            if (signatureKey.Trim().Equals(reqBeneBank.signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        #region State
        /// <summary>
        /// State key uses the same five fields and order as the branch and bank keys.
        /// </summary>
        private byte[] getStateSignatureKey(FetchStateRequest objState)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDate = HmacSHA256(objState.dateStamp, signatureString);
            byte[] kCmpyCode = HmacSHA256(objState.cmpyCode, kDate);
            byte[] kServiceCode = HmacSHA256(objState.serviceName, kCmpyCode);
            byte[] kCustomerID = HmacSHA256(objState.customerID, kServiceCode);
            byte[] kDeviceId = HmacSHA256(objState.DeviceId, kCustomerID);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceId);

            return kSigning;
        }

        /// <summary>
        /// Compares the state key in the same way as the branch and bank verifiers.
        /// </summary>
        private bool VerifySignatureForStateData(FetchStateRequest reqBeneState)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getStateSignatureKey(reqBeneState)).Trim();


            if (signatureKey.Trim().Equals(reqBeneState.signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }


        #endregion

        #region District
        /// <summary>
        /// District key uses the same five-field order as the branch, bank and state keys.
        /// </summary>
        private byte[] getDistSignatureKey(FetchDistrictRequest objDist)
        {
            string keystring = "SIGNATURE_KEY_PLACEHOLDER";

            byte[] signatureString = Encoding.UTF8.GetBytes(keystring.ToCharArray());
            byte[] kDate = HmacSHA256(objDist.dateStamp, signatureString);
            byte[] kCmpyCode = HmacSHA256(objDist.cmpyCode, kDate);
            byte[] kServiceCode = HmacSHA256(objDist.serviceName, kCmpyCode);
            byte[] kCustomerID = HmacSHA256(objDist.customerID, kServiceCode);
            byte[] kDeviceId = HmacSHA256(objDist.DeviceId, kCustomerID);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceId);

            return kSigning;
        }
        #endregion

        /// <summary>
        /// Rebuilds the district key from the request and compares it with the request's
        /// signatureReceived after trimming.
        /// </summary>
        private bool VerifySignatureForDistData(FetchDistrictRequest reqBeneDist)
        {

            bool result = false;
            string signatureKey = Convert.ToBase64String(getDistSignatureKey(reqBeneDist)).Trim();


            if (signatureKey.Trim().Equals(reqBeneDist.signatureReceived.Trim()))
            {
                result = true;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Maps templateType to a .tmpl file under EmailTemplates in the application base directory
        /// and returns the whole file as text. Matching is exact and case-sensitive. An
        /// unrecognised type leaves path empty, and File.ReadAllText throws ArgumentException for
        /// an empty path, so callers get an exception rather than empty text.
        /// </summary>
        public string ReadFileFromPath(string templateType)
        {

            string path = string.Empty;
            if (templateType == "MobileActivationAccount")
            {
                path = AppDomain.CurrentDomain.BaseDirectory + "/EmailTemplates/MobileActivationAccount.tmpl";
            }
            else if (templateType == "OnlineRegister")
            {
                path = AppDomain.CurrentDomain.BaseDirectory + "/EmailTemplates/OnlineRegistration.tmpl";
            }
            else if (templateType == "Beneficiary")
            {
                path = AppDomain.CurrentDomain.BaseDirectory + "/EmailTemplates/AddBeneficiary.tmpl";
            }
            else if (templateType == "Remitance")
            {
                // The key is "Remitance", mapped to AddRemitance.tmpl. Any other spelling falls
                // through to the empty path.
                path = AppDomain.CurrentDomain.BaseDirectory + "/EmailTemplates/AddRemitance.tmpl";
            }
            else if (templateType == "ForgotPIN")
            {
                path = AppDomain.CurrentDomain.BaseDirectory + "/EmailTemplates/ForgotPIN.tmpl";
            }
            else if (templateType == "ChangePassword")
            {
                path = AppDomain.CurrentDomain.BaseDirectory + "/EmailTemplates/ChangePassword.tmpl";
            }
            else if (templateType == "CustomerMobileRegOTP")
            {
                path = AppDomain.CurrentDomain.BaseDirectory + "/EmailTemplates/CustomerMobileRegOTP.tmpl";
            }
            else if (templateType == "ChangePIN")
            {
                path = AppDomain.CurrentDomain.BaseDirectory + "/EmailTemplates/ChangePIN.tmpl";
            }

            // A missing template file raises FileNotFoundException here; the exception propagates
            // to the caller unhandled in this method.
            return File.ReadAllText(path);
        }


        /// <summary>
        /// Replaces {0} with Name, {1} with refNo and {2} with msg using plain string replacement,
        /// not string.Format, so other braces in the template are left alone and every occurrence
        /// of a token is replaced. fromMethod goes on unchanged as the template key and must
        /// therefore equal one exactly, for example "Beneficiary".
        /// </summary>
        public string PrepareMailBodyWithCustomer(string Name, string refNo, string fromMethod, string msg)
        {
            string templateData = ReadFileFromPath(fromMethod);
            // Order matters when Name itself contains a later token: a Name of "A{1}" becomes "A"
            // followed by refNo once the next line runs.
            templateData = templateData.Replace("{0}", Name);
            templateData = templateData.Replace("{1}", refNo);
            templateData = templateData.Replace("{2}", msg);

            return templateData;
        }

        /// <summary>
        /// Chooses the template by substring: any fromMethod containing "ActiveAccount" uses
        /// MobileActivationAccount, otherwise one containing "ForgotPIN" uses ForgotPIN, and
        /// ActiveAccount wins when both appear. If neither appears, templateData stays empty and
        /// the Replace calls return an empty string.
        /// </summary>
        public string PrepareMailBodyWith(string Name, string otp, string fromMethod)
        {
            string templateData = string.Empty;
            if (fromMethod.Contains("ActiveAccount"))
            {
                templateData = ReadFileFromPath("MobileActivationAccount");
            }
            else if (fromMethod.Contains("ForgotPIN"))
            {
                templateData = ReadFileFromPath("ForgotPIN");
            }
            // Only two tokens are filled here: {0} with Name and {1} with otp.
            templateData = templateData.Replace("{0}", Name);
            templateData = templateData.Replace("{1}", otp);
            return templateData;
        }

        /// <summary>
        /// Loads the ChangePassword template and substitutes only {0} with Name.
        /// </summary>
        public string PrepareMailBodyWithChangePwd(string Name, string Password)
        {
            string templateData = ReadFileFromPath("ChangePassword");
            templateData = templateData.Replace("{0}", Name);
            return templateData;
        }

        /// <summary>
        /// Loads the ChangePIN template and substitutes only {0} with Name.
        /// </summary>
        public string PrepareMailBodyWithChangePIN(string Name, string Password)
        {
            string templateData = ReadFileFromPath("ChangePIN");
            templateData = templateData.Replace("{0}", Name);
            return templateData;
        }

        /// <summary>
        /// Completion callback for SendMail. It recovers the delegate from
        /// AsyncResult.AsyncDelegate and calls EndInvoke, which rethrows any exception raised
        /// during the background mail work so it is logged here under "SendMail". EndInvoke is also
        /// what completes the BeginInvoke/EndInvoke pair for the call.
        /// </summary>
        private void AsyncCallback(IAsyncResult ar)
        {
            try
            {
                // The cast holds because SendMail starts the call through an AsyncMethodCaller.
                // Any other IAsyncResult would throw InvalidCastException, which the catch below
                // logs.
                AsyncMethodCaller caller = (AsyncMethodCaller)((AsyncResult)ar).AsyncDelegate;

                // Retrieve the results.
                caller.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                IXBENEX.AppClasses.AppLog.TraceError("SendMail", " Service Error :" + ex);
            }
        }

        /// <summary>
        /// Builds and sends one mail on a background thread. It selects a body by substrings of
        /// fromMethod, parses that body as XML into a DataSet, reads subject and Message from the
        /// first row of the first table, and sends the mail through OnlineMailFactory.
        /// </summary>
        public void SendMailNotificationInSeperateThread(string toEmail, string Name, string otp, string fromMethod, string mesg)
        {
            Mobile_TORNENO_DAL objDbOperations = new Mobile_TORNENO_DAL();
            string templateData = string.Empty;
            // This check and the chain below are independent. If fromMethod contained words from
            // both groups, for example "ActiveAccountBeneficiary", the assignment below would
            // overwrite the first body.
            if (fromMethod.Contains("ActiveAccount") || fromMethod.Contains("ForgotPIN"))
            {
                templateData = PrepareMailBodyWith(Name, otp, fromMethod);
            }

            // These names reach ReadFileFromPath unchanged and must match its keys exactly. A
            // value such as "AddBeneficiary" passes Contains here but has no template entry.
            if (fromMethod.Contains("OnlineRegister") || fromMethod.Contains("Beneficiary") || fromMethod.Contains("Remitance") || fromMethod.Contains("CustomerMobileRegOTP"))
            {
                // otp fills the {1} reference slot and mesg fills {2}.
                templateData = PrepareMailBodyWithCustomer(Name, otp, fromMethod, mesg);
            }
            else if (fromMethod.Contains("ChangePassword"))
            {
                // otp is passed as the Password argument. Only Name is substituted into the
                // template.
                templateData = PrepareMailBodyWithChangePwd(Name, otp);
            }
            else if (fromMethod.Contains("ChangePIN"))
            {
                templateData = PrepareMailBodyWithChangePIN(Name, otp);
            }

            // ReadXml infers tables and columns from the template's elements. The lines below
            // expect the first inferred table's first row to carry "subject" and "Message"
            // columns.
            StringReader strreader = new StringReader(templateData);
            DataSet dsData = new DataSet();
            dsData.ReadXml(strreader);
            
            OnlineMail objMail = new OnlineMail();
            OnlineMailFactory objMobMailFactory = new IXBENEX.OnlineMailFactorys.OnlineMailFactory();
            SqlConnection objSqlConnection = null;
            objSqlConnection = objDbOperations.openConnection(objSqlConnection);
            // MailAddress throws for a null, empty or malformed toEmail. The exception reaches
            // AsyncCallback through EndInvoke and is logged there.
            objMail.To.Add(new System.Net.Mail.MailAddress(toEmail, Name));
            objMail.Subject = dsData.Tables[0].Rows[0]["subject"].ToString();
            objMail.Body = dsData.Tables[0].Rows[0]["Message"].ToString();
            objMail.Priority = MailPriority.Normal;
            objMobMailFactory.SendEmail(objMail);
            objSqlConnection.Close();
        }

        /// <summary>
        /// Starts SendMailNotificationInSeperateThread through the delegate's BeginInvoke, so the
        /// caller does not wait for template reading or sending. It returns true at once, meaning
        /// only that the work was started. Failures appear only in the log written by
        /// AsyncCallback.
        /// </summary>
        public bool SendMail(string toEmail, string Name, string otp, string fromMethod, string mesg)
        {
            AsyncMethodCaller caller = new AsyncMethodCaller(SendMailNotificationInSeperateThread);
            AsyncCallback callback = new AsyncCallback(this.AsyncCallback);


            // The final null is the async state object, which AsyncCallback never reads.
            caller.BeginInvoke(toEmail, Name, otp, fromMethod, mesg, callback, null);
            return true;
        }

        /// <summary>
        /// through delegate SendSMS method is executing in Seperate thread due to this , the main thread is processing further statements without any delay
        /// AsyncCallback is used to notify the main thread that the called method is completed.
        /// </summary>
        /// <param name="ar"></param>
        /// <returns></returns>
        private void AsyncCallbackMobile(IAsyncResult ar)
        {
            // Unlike AsyncCallback, the catch here is empty, so an exception from the SMS work
            // ends at this point with no log entry.
            try
            {
                AsyncMethodCallerMobile caller = (AsyncMethodCallerMobile)((AsyncResult)ar).AsyncDelegate;

                // Retrieve the results.
                caller.EndInvoke(ar);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Chooses message text by src from 1 to 11; any other value leaves message empty. Codes 1,
        /// 6 and 7 include beneName, codes 8 and 9 use the otp argument as a reference number, and
        /// code 10 uses neither otp nor beneName.
        /// </summary>
        public void SendSMSNotificationInSeperateThread(string mobileNumber, string otp, string name, string beneName, int src)
        {
            string message = string.Empty;

            if (src == 1)
            {
                // No space follows the comma, so name "X" with otp "1234" gives text beginning
                // "Dear X,1234  is your OTP".
                message = "Dear " + name + "," + otp + "  is your OTP for Adding/Updating Beneficiary " + beneName + " in Obratro Qatar";
            }
            else if (src == 2)
            {
                message = "Dear " + name + ", You have initiated an activate account request from EXAMPLE EXCHANGE. OTP to verify the same is: " + otp;
            }
            else if (src == 3)
            {
                message = "Dear " + name + ", You have forgot pin request from EXAMPLE EXCHANGE. OTP to verify the same is: " + otp;
            }
            else if (src == 4)
            {
                message = "Dear " + name + ", You have forgot pin resend otp request from EXAMPLE EXCHANGE. OTP to verify the same is: " + otp;
            }
            else if (src == 5)
            {
                message = "Dear " + name + ",  You have initiated transaction resend OTP request from EXAMPLE EXCHANGE. OTP to verify the same is: " + otp;
            }
            else if (src == 6)
            {
                message = "Dear " + name + ",  You have added new transaction to beneficiary " + beneName + " OTP request from EXAMPLE EXCHANGE. OTP to verify the same is: " + otp;
            }
            else if (src == 7)
            {
                message = "Dear " + name + ", You have initiated beneficiary " + beneName + " resend OTP request from EXAMPLE EXCHANGE. OTP to verify the same is: " + otp;
            }
            else if (src == 8)
            {
                // For codes 8 and 9 the otp argument carries the registration reference number
                // rather than a one-time code.
                message = "Dear " + name + ", Thank you for registering with us.Please visit any nearest branch with a valid ID proof and your Reference no is " + otp;
            }
            else if (src == 9)
            {
                message = "Dear " + name + ", Thank you for registering with us. Our representative will contact you as soon as possible and your Reference no is:" + otp;
            }
            else if (src == 10)
            {
                message = "Dear " + name + ", Your PIN changed from EXAMPLE EXCHANGE mobile service.";
            }
            else if (src == 11)
            {
                message = "Dear " + name + ", Thank you for registering with us.To verify your account OTP is: " + otp;
            }
        }

        /// <summary>
        /// Prefixes "974" to mobileNumber, so "123" becomes "974123", and places the number and msg
        /// into a fixed XML request by string concatenation. msg is inserted as raw text, so XML
        /// special characters such as '&lt;' or '&amp;' in it would produce invalid XML.
        /// </summary>
        protected string generateXMl(string mobileNumber, string msg)
        {
            try
            {
                mobileNumber = "974" + mobileNumber;
                string xmlReq = @"<?xml version=""1.0"" encoding=""UTF-8""?>
                                        <ServiceRequest>
                                        <PBCDetail>
                                        <CompanyCode>100</CompanyCode>	
                                        <PBCUserName>PBCUSER</PBCUserName>
                                        <PBCPassword>PBC_PASSWORD_PLACEHOLDER</PBCPassword> 
                                        <PBCServiceCode>EMS</PBCServiceCode>
                                        <PBCServiceMethod>SendSMS</PBCServiceMethod>
                                        <PBCSource>0</PBCSource>
                                        <PBCurl>0</PBCurl>
                                        <PBCTxnNo></PBCTxnNo>
                                        <ServiceCallNo>0</ServiceCallNo>
                                        <ServiceDateTime>26112019042837</ServiceDateTime>
                                        <EntityCode>0</EntityCode>
                                        <LogStatus>0</LogStatus>
                                        <PBCOtherDetail>0</PBCOtherDetail>
                                        </PBCDetail>
                                        <SendSMS>	
                                        <BenfMobileNo>" + mobileNumber + @"</BenfMobileNo>
                                        <Reason>" + msg + @"</Reason>
                                        </SendSMS>
                                        </ServiceRequest>";

                return xmlReq;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// Uses the same background pattern as SendMail, through AsyncMethodCallerMobile and
        /// AsyncCallbackMobile. It returns "success" immediately whatever src is and however the
        /// background work ends.
        /// </summary>
        public string SendSMS(string mobileNumber, string otp, string name, string beneName, int src)
        {
            #region ThreadCode

            AsyncMethodCallerMobile caller = new AsyncMethodCallerMobile(SendSMSNotificationInSeperateThread);
            AsyncCallback callback = new AsyncCallback(this.AsyncCallbackMobile);


            caller.BeginInvoke(mobileNumber, otp, name, beneName, src, callback, null);
            #endregion
            return "success";

        }

        /// <summary>
        /// Verifies with the receipt key, then asks the logic layer for a DataSet. Its first table
        /// is mapped to SchFeeTxnReceipt rows and its second to StudFeeSumry rows. Response codes
        /// are 1 for data, -1 when either table is empty, and 2 when authentication fails.
        /// </summary>
        internal FetchTxnSchReceiptResponse FetchTXNSchoolReceipt(FetchTxnSchReceiptRequest objReceipt)
        {
            FetchTxnSchReceiptResponse objReceiptTXNResponse = new FetchTxnSchReceiptResponse();
            logic = new TORNENO_LOGIC();
            // Each field goes through Convert.ToString, and the argument order must match
            // VerifySignatureForReceipt: signature, date, service, customer, company, device.
            if (VerifySignatureForReceipt(Convert.ToString(objReceipt.signature), Convert.ToString(objReceipt.dateStamp), Convert.ToString(objReceipt.serviceName), Convert.ToString(objReceipt.customerID), Convert.ToString(objReceipt.cmpyCode), Convert.ToString(objReceipt.DeviceId)))
            {
                DataSet ResTXNReceipt = logic.FetchTXNSchoolReceipt(objReceipt);
                List<SchFeeTxnReceipt> listTXN = new List<SchFeeTxnReceipt>();
                List<StudFeeSumry> listSumry = new List<StudFeeSumry>();
                // Success needs rows in both table 0 and table 1. If either is empty, the whole
                // response takes the -1 branch, even when the other table has data.
                if (ResTXNReceipt != null && ResTXNReceipt.Tables.Count > 0 && ResTXNReceipt.Tables[0] != null && ResTXNReceipt.Tables[0].Rows.Count > 0
                        && ResTXNReceipt.Tables[1] != null && ResTXNReceipt.Tables[1].Rows.Count > 0)
                {
                    if (ResTXNReceipt.Tables[0] != null && ResTXNReceipt.Tables[0].Rows.Count > 0)
                    {
                        listTXN = ConvertDataTable<SchFeeTxnReceipt>(ResTXNReceipt.Tables[0]);
                    }

                    if (ResTXNReceipt.Tables[1] != null && ResTXNReceipt.Tables[1].Rows.Count > 0)
                    {
                        listSumry = ConvertDataTable<StudFeeSumry>(ResTXNReceipt.Tables[1]);
                    }
                    objReceiptTXNResponse.TxnReceipt = listTXN;
                    // The summary list is returned in the property named jsonString.
                    objReceiptTXNResponse.jsonString = listSumry;
                    // UtcNow.Date drops the time of day, so the value is the current UTC date at
                    // midnight, formatted with the server's current culture.
                    objReceiptTXNResponse.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                    objReceiptTXNResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Get Transaction details Successfully");
                }
                else
                {
                    objReceiptTXNResponse.TxnReceipt = listTXN;
                    objReceiptTXNResponse.jsonString = listSumry;
                    objReceiptTXNResponse.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                    // Code -1 with the "SUCCESS" status string distinguishes "no data" from the
                    // authentication failure code 2.
                    objReceiptTXNResponse.ApiResponse = GetApiResponse(-1, "SUCCESS", "Fetching Details Failed");
                }
            }
            else
            {
                // On authentication failure only ApiResponse is set. TxnReceipt, jsonString and
                // latestDataFetchTime keep the defaults of the new response object.
                objReceiptTXNResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            // Logging runs on both the success and failure paths, but only when the app setting is
            // exactly "Y". A missing setting reads as null and skips it. Json.NET serialises the
            // request and response in full, so the logged request includes its signature field.
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLogRequest = new MLog();
                objLogRequest.tableName = "PBC966STUDFEETRANSDELT";
                objLogRequest.serviceName = "FetchTXNSchoolReceipt";
                objLogRequest.reqValue = JsonConvert.SerializeObject(objReceipt);
                objLogRequest.resValue = JsonConvert.SerializeObject(objReceiptTXNResponse);
                objLogRequest.deviceID = Convert.ToString(objReceipt.DeviceId);

                // userID is left unset when customerID converts to an empty string.
                if (Convert.ToString(objReceipt.customerID) != String.Empty)
                    objLogRequest.userID = Convert.ToString(objReceipt.customerID);

                objLogRequest.serviceStatus = JsonConvert.SerializeObject(objReceiptTXNResponse.ApiResponse);
                objLogRequest.reqFrom = "1";

                // writeLog runs on the logic instance created at the start of this call.
                logic.writeLog(objLogRequest);
            }
            return objReceiptTXNResponse;
        }

        /// <summary>
        /// Verifies with the school key and, on success, fills SchoolList from the logic layer with
        /// code 1. Otherwise it returns code 2. The result of SchoolList is not checked, so an
        /// empty list still reports code 1.
        /// </summary>
        internal FetchSchoolListResponse AuthenticateUserSchoolList(FetchSchoolListRequest objSchool)
        {
            FetchSchoolListResponse objSchoolListResponse = new FetchSchoolListResponse();

            // Stored in the shared logic field, which writeLog below reads again.
            logic = new TORNENO_LOGIC();
            if (VerifySignatureForSchoolData(Convert.ToString(objSchool.signature), Convert.ToString(objSchool.dateStamp), Convert.ToString(objSchool.serviceName), Convert.ToString(objSchool.customerID), Convert.ToString(objSchool.companyCode), Convert.ToString(objSchool.DeviceId)))
            {
                objSchoolListResponse.SchoolList = logic.SchoolList(objSchool);
                objSchoolListResponse.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                objSchoolListResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
            }
            else
            {
                objSchoolListResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            // The same developer-log block as the receipt handler, recorded under the service name
            // "AuthenticateUserSchoolList".
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLogRequest = new MLog();
                objLogRequest.tableName = "PBC960PNT";
                objLogRequest.serviceName = "AuthenticateUserSchoolList";
                objLogRequest.reqValue = JsonConvert.SerializeObject(objSchool);
                objLogRequest.resValue = JsonConvert.SerializeObject(objSchoolListResponse);
                objLogRequest.deviceID = Convert.ToString(objSchool.DeviceId);

                if (Convert.ToString(objSchool.customerID) != String.Empty)
                    objLogRequest.userID = Convert.ToString(objSchool.customerID);

                objLogRequest.serviceStatus = JsonConvert.SerializeObject(objSchoolListResponse.ApiResponse);
                objLogRequest.reqFrom = "1";

                logic.writeLog(objLogRequest);
            }
            return objSchoolListResponse;
        }


        /// <summary>
        /// Verifies with the school key, then takes its whole response object from the logic layer.
        /// On authentication failure it returns the freshly constructed object with code 2.
        /// </summary>
        internal FetchSchoolFeeStudResponse AuthenticateUserSchoolApplFee(FetchSchoolApplFeeRequest objSchool)
        {
            FetchSchoolFeeStudResponse objSchoolFeeResponse = new FetchSchoolFeeStudResponse();

            logic = new TORNENO_LOGIC();
            if (VerifySignatureForSchoolData(Convert.ToString(objSchool.signature), Convert.ToString(objSchool.dateStamp), Convert.ToString(objSchool.serviceName), Convert.ToString(objSchool.customerID), Convert.ToString(objSchool.companyCode), Convert.ToString(objSchool.DeviceId)))
            {
                // The response object is replaced wholesale here, so the timestamp and ApiResponse
                // are assigned afterwards onto the returned instance.
                objSchoolFeeResponse = logic.FetchApplSchFee(objSchool);
                objSchoolFeeResponse.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                objSchoolFeeResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
            }
            else
            {
                objSchoolFeeResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            // The log serialises the replaced response object, including whatever fields
            // FetchApplSchFee filled.
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLogRequest = new MLog();
                objLogRequest.tableName = "PBC960PNT";
                objLogRequest.serviceName = "AuthenticateUserSchoolApplFee";
                objLogRequest.reqValue = JsonConvert.SerializeObject(objSchool);
                objLogRequest.resValue = JsonConvert.SerializeObject(objSchoolFeeResponse);
                objLogRequest.deviceID = Convert.ToString(objSchool.DeviceId);

                if (Convert.ToString(objSchool.customerID) != String.Empty)
                    objLogRequest.userID = Convert.ToString(objSchool.customerID);

                objLogRequest.serviceStatus = JsonConvert.SerializeObject(objSchoolFeeResponse.ApiResponse);
                objLogRequest.reqFrom = "1";

                logic.writeLog(objLogRequest);
            }
            return objSchoolFeeResponse;
        }

        /// <summary>
        /// Verifies with the school key and fills SchoolFeeList from the logic layer. It reports
        /// code 1 on success and 2 on authentication failure.
        /// </summary>
        internal FetchSchoolFeeGridResponse AuthenticateUserSchoolFeeList(FetchSchoolFeeGridRequest objSchool)
        {
            FetchSchoolFeeGridResponse objSchoolFeeResponse = new FetchSchoolFeeGridResponse();

            logic = new TORNENO_LOGIC();
            if (VerifySignatureForSchoolData(Convert.ToString(objSchool.signature), Convert.ToString(objSchool.dateStamp), Convert.ToString(objSchool.serviceName), Convert.ToString(objSchool.customerID), Convert.ToString(objSchool.companyCode), Convert.ToString(objSchool.DeviceId)))
            {
                objSchoolFeeResponse.SchoolFeeList = logic.FetchSchoolFeeList(objSchool);
                objSchoolFeeResponse.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                objSchoolFeeResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
            }
            else
            {
                objSchoolFeeResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            // The same developer-log block, recorded under "AuthenticateUserSchoolFeeList".
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLogRequest = new MLog();
                objLogRequest.tableName = "PBC960PNT";
                objLogRequest.serviceName = "AuthenticateUserSchoolFeeList";
                objLogRequest.reqValue = JsonConvert.SerializeObject(objSchool);
                objLogRequest.resValue = JsonConvert.SerializeObject(objSchoolFeeResponse);
                objLogRequest.deviceID = Convert.ToString(objSchool.DeviceId);

                if (Convert.ToString(objSchool.customerID) != String.Empty)
                    objLogRequest.userID = Convert.ToString(objSchool.customerID);

                objLogRequest.serviceStatus = JsonConvert.SerializeObject(objSchoolFeeResponse.ApiResponse);
                objLogRequest.reqFrom = "1";

                logic.writeLog(objLogRequest);
            }
            return objSchoolFeeResponse;
        }


        /// <summary>
        /// Verifies with the school key, but this request's device field is named deviceId, not
        /// DeviceId. On success it inserts the student through the logic layer and returns the
        /// student rows plus a duplicate code.
        /// </summary>
        internal AddStudentResponse AuthenticateUserInsertStud(AddStudentRequest objAddStud)
        {
            AddStudentResponse objAddStudResponse = new AddStudentResponse();

            logic = new TORNENO_LOGIC();
            // Defaults to 0, so IsDuplicate is "0" whenever no second table or no rows come back.
            int duplicateCode = 0;
            if (VerifySignatureForSchoolData(Convert.ToString(objAddStud.signature), Convert.ToString(objAddStud.dateStamp), Convert.ToString(objAddStud.serviceName), Convert.ToString(objAddStud.customerID), Convert.ToString(objAddStud.companyCode), Convert.ToString(objAddStud.deviceId)))
            {
                // The first table holds the student rows. An optional second table holds the
                // duplicate code in its first cell.
                DataSet ds = logic.AddStudent(objAddStud);
                List<AddStudentList> listStudent = new List<AddStudentList>();

                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    listStudent = ConvertDataTable<AddStudentList>(ds.Tables[0]);

                    if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                    {
                        // A cell of "1" gives duplicateCode 1 and IsDuplicate "1". A non-numeric
                        // cell, or DBNull, whose ToString is "", makes Convert.ToInt32 throw
                        // FormatException.
                        duplicateCode = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
                    }
                }
                objAddStudResponse.studList = listStudent;
                objAddStudResponse.IsDuplicate = Convert.ToString(duplicateCode);
                objAddStudResponse.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                // Code 1 is returned even when the first table was empty and studList is an empty
                // list.
                objAddStudResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
            }
            else
            {
                objAddStudResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLogRequest = new MLog();
                objLogRequest.tableName = "PBC960PNT";
                objLogRequest.serviceName = "AuthenticateUserInsertStud";
                objLogRequest.reqValue = JsonConvert.SerializeObject(objAddStud);
                objLogRequest.resValue = JsonConvert.SerializeObject(objAddStudResponse);
                // Logs the lowercase deviceId field of this request type.
                objLogRequest.deviceID = Convert.ToString(objAddStud.deviceId);

                if (Convert.ToString(objAddStud.customerID) != String.Empty)
                    objLogRequest.userID = Convert.ToString(objAddStud.customerID);

                objLogRequest.serviceStatus = JsonConvert.SerializeObject(objAddStudResponse.ApiResponse);
                objLogRequest.reqFrom = "1";

                logic.writeLog(objLogRequest);
            }
            return objAddStudResponse;
        }
    }
}
