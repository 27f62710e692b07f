/*
 * Serves mobile KYC, pre-registration, OTP, upload, notification, parameter and account-activation
 * requests. Most entry points verify a request signature, then hand the work to a new
 * TORNENO_LOGIC instance kept in the shared logic field. They wrap the outcome in an
 * ApiResponseData from GetApiResponse and write an MLog entry through that same instance when the
 * IsDeveloperLogRequired setting equals "Y". A signature is recomputed as a chain of HMAC-SHA256
 * calls: each output keys the next field, the chain ends with "SignatureVersion4", and the Base64
 * result is compared after trimming. ConvertDataTable maps result rows onto response item types by
 * column name.
 */
using IXBENEX.MobBLL;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IXBENEX.MobHelper
{
    public partial class MobHelperClass
    {
        /// <summary>
        /// Returns rejected-KYC data from up to three result tables: table 0 fills RejectKycData,
        /// table 1 FieldDescription and table 2 Rejectreason. A table that is absent leaves its
        /// property unset rather than set to an empty list. For example, a DataSet with two tables
        /// yields RejectKycData and FieldDescription only, still with status 1. No signature is
        /// checked before the data layer is called.
        /// </summary>
        internal FetchRejectKycResponse FetchRejectKycData(FetchRejectKycRequest objFetchRejectKycReq)
        {
            FetchRejectKycResponse response = new FetchRejectKycResponse();
            System.Collections.Generic.List<RejectKycData> RejectKycDataCollection = new System.Collections.Generic.List<RejectKycData>();
            System.Collections.Generic.List<Rejectreason> RejectreasonCollection = new System.Collections.Generic.List<Rejectreason>();
            System.Collections.Generic.List<FieldDescription> FieldDescriptionCollection = new System.Collections.Generic.List<FieldDescription>();
            logic = new TORNENO_LOGIC();
            // The logic field is replaced here, and the log write further down goes through this
            // same instance.
            DataSet objRejectKycData = logic.FetchRejectKycData(objFetchRejectKycReq);

            // A null DataSet or one with zero tables is the only failure path. It reports status 2
            // with the authentication-failed text, whatever the data layer's reason was.
            if (objRejectKycData != null && objRejectKycData.Tables.Count > 0)
            {
                // Rows map to RejectKycData by column name. Columns without a matching property
                // are ignored, so extra columns from the data layer do no harm. The table is
                // copied first, so the mapping only ever reads a detached copy.
                RejectKycDataCollection = ConvertDataTable<RejectKycData>(objRejectKycData.Tables[0].Copy());
                response.RejectKycData = RejectKycDataCollection;
                // Each later table is guarded by the table count, so a result with only table 0
                // still succeeds.
                if (objRejectKycData.Tables.Count > 1)
                {
                    FieldDescriptionCollection = ConvertDataTable<FieldDescription>(objRejectKycData.Tables[1].Copy());
                    response.FieldDescription = FieldDescriptionCollection;
                }
                if (objRejectKycData.Tables.Count > 2)
                {
                    RejectreasonCollection = ConvertDataTable<Rejectreason>(objRejectKycData.Tables[2].Copy());
                    response.Rejectreason = RejectreasonCollection;
                }

                response.ApiResponse = GetApiResponse(1, "SUCCESS", "Data Fetched Succesfully");

            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            // This is the current UTC day at midnight, turned to text by the current culture, so
            // its time part always reads as zero.
            response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            // Logging runs only when the setting is exactly "Y". A missing key reads as null and
            // skips the block. The tableName and reqFrom values are fixed labels written as given.
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC143REM";
                objMLoG.serviceName = "FetchRejectKycData";
                objMLoG.reqValue = JsonConvert.SerializeObject(objFetchRejectKycReq);
                // The response is serialized after its status is set, so the log holds the final
                // outcome that the caller receives.
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.deviceID = Convert.ToString(objFetchRejectKycReq.DeviceId);
                objMLoG.userID = string.Empty;
                objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// Reports status 1 when the data layer returns a table with at least one row. It reports
        /// status 2 otherwise, including when the result is null. The row contents are never read.
        /// No signature is checked before the update runs.
        /// </summary>
        internal UpdateRejectKycResponse UpdateRejectKycOperation(UpdateRejectKycRequest objUpdateRejectKyc)
        {
            UpdateRejectKycResponse response = new UpdateRejectKycResponse();
            logic = new TORNENO_LOGIC();
            DataTable objDataTable = logic.UpdateRejectKycOperation(objUpdateRejectKyc);

            if (objDataTable != null && objDataTable.Rows.Count > 0)
            {
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Details updated succesfully");
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "Failure", "Failed to update record.");
            }

            response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC143KYC_IMG";
                objMLoG.serviceName = "UpdateRejectKyc";
                objMLoG.reqValue = JsonConvert.SerializeObject(objUpdateRejectKyc);
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.deviceID = Convert.ToString(objUpdateRejectKyc.DeviceId);
                objMLoG.userID = string.Empty;
                objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// Pre-registration runs three gates in order: the signature, then the data layer's IP
        /// check, then the registration itself. Each failing gate sets customerId to "FAILURE" with
        /// its own status: 2 for a bad signature, 4 for the IP check, and 3 when registration
        /// returns no mail data or customerId "0". latestDataFetchTime is set only once the IP
        /// check has passed.
        /// </summary>
        internal FetchPreRegistrationResponse PreRegistration(FetchPreRegistrationRequest PreRegistrationData)
        {
            FetchPreRegistrationResponse response = new FetchPreRegistrationResponse();
            logic = new TORNENO_LOGIC();
            // The verifier clears Passwrd on this request object before hashing. The client must
            // therefore sign with an empty password, and the logged request also shows Passwrd as
            // empty.
            if (VerifySignatureForPreRegistration(PreRegistrationData))
            {
                if (logic.CheckKYCIPAddress(PreRegistrationData))
                {
                    // The whole response object is replaced by the one from the data layer, so
                    // fields it fills, such as CustomerMail and customerId, pass straight through.
                    response = logic.PreRegistration(PreRegistrationData);
                    // Success needs both a non-null CustomerMail and a customerId other than "0".
                    // The OTP, name and e-mail are then read from the first list entry, so the
                    // list must hold at least one row.
                    if (response.CustomerMail != null && response.customerId != "0")
                    {
                        response.ApiResponse = GetApiResponse(1, "SUCCESS", "Pre registration OTP Sent");
                        // The SMS goes to the phone number from the request, not from the returned
                        // row. The value 11 is passed to SendSMS as it stands.
                        SendSMS(PreRegistrationData.Phone, response.CustomerMail[0].OTP, response.CustomerMail[0].FULLNAME, string.Empty, 11);
                        // The mail uses the returned EMail and the "CustomerMobileRegOTP" template
                        // name. Both sends run after the success status is set, and their results
                        // are not inspected.
                        SendMail(response.CustomerMail[0].EMail, response.CustomerMail[0].FULLNAME, response.CustomerMail[0].OTP, "CustomerMobileRegOTP", string.Empty);
                    }
                    else
                    {
                        response.customerId = "FAILURE";
                        response.ApiResponse = GetApiResponse(3, "FAILURE", "Pre registration failed");
                    }
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                }
                else
                {
                    response.customerId = "FAILURE";
                    response.ApiResponse = GetApiResponse(4, "IPADDRESSINCORRECT", "You are not authorized to use app from this location. Please contact Northwind Remittance Co. for more information.");
                }
            }
            else
            {
                response.customerId = "FAILURE";
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC143REM";
                objMLoG.serviceName = "PreRegistration";
                objMLoG.reqValue = JsonConvert.SerializeObject(PreRegistrationData);
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.deviceID = Convert.ToString(PreRegistrationData.DeviceId);
                // The userID logged is the customerId, which every rejected path in this method
                // has set to "FAILURE".
                objMLoG.userID = Convert.ToString(response.customerId);
                objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// Verifies the OTP signature, whose chain starts with the OTP itself, then asks the data
        /// layer to check the OTP. A null or "0" customerId gives status 3. A bad signature gives
        /// status 2 and leaves customerId at the new response's default.
        /// </summary>
        internal PreRegistrationOTPResponse PreRegVerifyOTP(PreRegistrationOTPRequest PreRegVerify)
        {
            PreRegistrationOTPResponse response = new PreRegistrationOTPResponse();
            logic = new TORNENO_LOGIC();
            // Arguments must follow the verifier's order: signature, dateStamp, DeviceId,
            // serviceName, Phone, CompanyCode, OTP. CompanyCode goes through Convert.ToString
            // because the verifier takes strings.
            if (VerifySignatureForKYCOTPVerification(PreRegVerify.signature, PreRegVerify.dateStamp, PreRegVerify.DeviceId, PreRegVerify.serviceName, PreRegVerify.Phone, Convert.ToString(PreRegVerify.CompanyCode), PreRegVerify.OTP))
            {
                // The data layer's response replaces the local one, so customerId and any other
                // fields come from it.
                response = logic.PreRegVerifyOTP(PreRegVerify);
                if (response.customerId != null && response.customerId != "0")
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP verified sucessfully");
                else
                    response.ApiResponse = GetApiResponse(3, "FAILURE", "OTP is Failed");
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC143REM";
                objMLoG.serviceName = "PreRegVerifyOTP";
                objMLoG.reqValue = JsonConvert.SerializeObject(PreRegVerify);
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.deviceID = Convert.ToString(PreRegVerify.DeviceId);
                objMLoG.userID = Convert.ToString(response.customerId);
                objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// Signs over the mobile number, company, device, nationality, ID number and first name. It
        /// then stores the customer and reads back a pre-registration ID, where "0" means the
        /// insert failed and gives status 3.
        /// </summary>
        internal NewCustomerRegResponse NewCustomerRegistration(NewCustomerRegRequest CustomerRegistration)
        {
            NewCustomerRegResponse response = new NewCustomerRegResponse();
            logic = new TORNENO_LOGIC();
            // Each request field is converted to text before it enters the chain. The mobile
            // number is hashed before the company code, matching
            // getKYCCustRegistrationSignatureKey.
            if (VerifySignatureForKYCCustRegistration(CustomerRegistration.signature, CustomerRegistration.dateStamp, CustomerRegistration.serviceName, Convert.ToString(CustomerRegistration.CustomerMobileNo),
                CustomerRegistration.CompanyCode, CustomerRegistration.DeviceId, Convert.ToString(CustomerRegistration.Nationality), Convert.ToString(CustomerRegistration.CustomerIDNo), Convert.ToString(CustomerRegistration.CustomerFirstName)))
            {
                // Only the pre-registration ID is taken from the data layer; every other field of
                // the response is built here.
                response.customerPreRegID = logic.NewCustomerRegistration(CustomerRegistration);
                if (response.customerPreRegID != "0")
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
                else
                    response.ApiResponse = GetApiResponse(3, "FAILURE", "Customer registration failed");
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC143REM";
                objMLoG.serviceName = "NewCustomerRegistration";
                objMLoG.reqValue = JsonConvert.SerializeObject(CustomerRegistration);
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.deviceID = Convert.ToString(CustomerRegistration.DeviceId);
                objMLoG.userID = string.Empty;
                objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// The upload handlers share one shape: verify a signature whose last request field is
        /// upload-specific, call the data layer, and adopt its response only when it is non-null
        /// and its SucessFlag is not "0". Otherwise the fresh response is kept and marked status 3,
        /// so none of the data layer's fields reach a failed reply.
        /// </summary>
        internal VideoUploadResponse VideoUpload(VideoUploadRequest VideoUploadData)
        {
            VideoUploadResponse response = new VideoUploadResponse();
            logic = new TORNENO_LOGIC();
            // ImageName from the request is what fills the verifier's VideoName slot and closes
            // the chain.
            if (VerifySignatureForKYCVideoUpload(VideoUploadData.signature, VideoUploadData.dateStamp, VideoUploadData.serviceName, VideoUploadData.CompanyCode, VideoUploadData.DeviceId, Convert.ToString(VideoUploadData.ImageName)))
            {
                VideoUploadResponse uploaded = logic.VideoUpload(VideoUploadData);
                // A null result and a SucessFlag of "0" are treated alike. Any other flag value,
                // including null, counts as success.
                if (uploaded != null && uploaded.SucessFlag != "0")
                {
                    response = uploaded;
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Video uploaded succesfully");
                }
                else
                {
                    response.ApiResponse = GetApiResponse(3, "FAILURE", "Video upload failed");
                }
                // The fetch time is set on whichever object is being returned, adopted or fresh,
                // but only after a valid signature.
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC143KYC_IMG";
                objMLoG.serviceName = "VideoUpload";
                objMLoG.reqValue = JsonConvert.SerializeObject(VideoUploadData);
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.deviceID = Convert.ToString(VideoUploadData.DeviceId);
                objMLoG.userID = string.Empty;
                objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// Follows the same flow as VideoUpload, but the signature's last request field is
        /// CustImageUp, converted to text.
        /// </summary>
        internal ImageUploadResponse ImageUpload(ImageUploadRequest ImageUploadData)
        {
            ImageUploadResponse response = new ImageUploadResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureForKYCImgUpload(ImageUploadData.signature, ImageUploadData.dateStamp, ImageUploadData.serviceName, ImageUploadData.CompanyCode, ImageUploadData.DeviceId, Convert.ToString(ImageUploadData.CustImageUp)))
            {
                ImageUploadResponse uploaded = logic.ImageUpload(ImageUploadData);
                // As with video, only a null result or the exact flag "0" is treated as failure.
                if (uploaded != null && uploaded.SucessFlag != "0")
                {
                    response = uploaded;
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Image uploaded succesfully");
                }
                else
                {
                    response.ApiResponse = GetApiResponse(3, "FAILURE", "Image upload failed");
                }
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC143KYC_IMG";
                objMLoG.serviceName = "ImageUpload";
                objMLoG.reqValue = JsonConvert.SerializeObject(ImageUploadData);
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.deviceID = Convert.ToString(ImageUploadData.DeviceId);
                objMLoG.userID = string.Empty;
                objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// Follows the same flow as the other uploads, with customerPreRegID as the signed last
        /// field and its own log table label.
        /// </summary>
        internal DocUploadResponse DocUpload(DocUploadRequest DocUploadData)
        {
            DocUploadResponse response = new DocUploadResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureForKYCDocUpload(DocUploadData.signature, DocUploadData.dateStamp, DocUploadData.serviceName, DocUploadData.CompanyCode, DocUploadData.DeviceId, Convert.ToString(DocUploadData.customerPreRegID)))
            {
                DocUploadResponse uploaded = logic.DocUpload(DocUploadData);
                // The adopted response carries whatever the data layer set, and only ApiResponse
                // and latestDataFetchTime are overwritten.
                if (uploaded != null && uploaded.SucessFlag != "0")
                {
                    response = uploaded;
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Documents uploaded succesfully");
                }
                else
                {
                    response.ApiResponse = GetApiResponse(3, "FAILURE", "Documents upload failed");
                }
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC143KYCDOCU";
                objMLoG.serviceName = "DocUpload";
                objMLoG.reqValue = JsonConvert.SerializeObject(DocUploadData);
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.deviceID = Convert.ToString(DocUploadData.DeviceId);
                objMLoG.userID = string.Empty;
                objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// Follows the same adopt-on-success flow. The signature covers the customer's mobile
        /// number and then the ID number, after the company and device fields.
        /// </summary>
        internal KycApproveResponse KycApprove(KycApproveRequest KycApproveData)
        {
            KycApproveResponse response = new KycApproveResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureForKYCApprove(KycApproveData.signature, KycApproveData.dateStamp, KycApproveData.serviceName, KycApproveData.CompanyCode, KycApproveData.DeviceId, Convert.ToString(KycApproveData.CustMobileNo), Convert.ToString(KycApproveData.CustIIDNo)))
            {
                KycApproveResponse approved = logic.KycApprove(KycApproveData);
                if (approved != null && approved.SucessFlag != "0")
                {
                    response = approved;
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "KYC processed succesfully");
                }
                else
                {
                    response.ApiResponse = GetApiResponse(3, "FAILURE", "KYC process failed");
                }
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC143REM";
                objMLoG.serviceName = "KycApprove";
                objMLoG.reqValue = JsonConvert.SerializeObject(KycApproveData);
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.deviceID = Convert.ToString(KycApproveData.DeviceId);
                // The user logged is RemCode from the returned response. When approval fails, this
                // is the value a new KycApproveResponse starts with.
                objMLoG.userID = Convert.ToString(response.RemCode);
                objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// Passes an ID-mismatch record to the data layer and returns the number it produces
        /// unchanged, with nothing signed or checked. The log stores the five arguments as one
        /// anonymous JSON object, and the returned number as both the response and the status.
        /// </summary>
        internal long KYCIDMISSIONLOG(string IDno, string MobileNo, string ErrorDescription, int Source, string Name)
        {
            logic = new TORNENO_LOGIC();
            long newNo = logic.KYCIDMISSIONLOG(IDno, MobileNo, ErrorDescription, Source, Name);
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC143REM";
                objMLoG.serviceName = "KYCIDMISSIONLOG";
                // The anonymous object keeps the argument names as JSON property names, e.g.
                // {"IDno":...,"MobileNo":...,...}.
                objMLoG.reqValue = JsonConvert.SerializeObject(new { IDno, MobileNo, ErrorDescription, Source, Name });
                objMLoG.resValue = Convert.ToString(newNo);
                objMLoG.deviceID = string.Empty;
                objMLoG.userID = string.Empty;
                objMLoG.serviceStatus = Convert.ToString(newNo);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return newNo;
        }

        /// <summary>
        /// Clears Passwrd on the caller's request before comparing, which also changes what the
        /// caller later logs. The comparison is ordinal and case-sensitive after both sides are
        /// trimmed. The signature must be non-null, or Trim throws.
        /// </summary>
        private bool VerifySignatureForPreRegistration(FetchPreRegistrationRequest PreRegistrationData)
        {
            PreRegistrationData.Passwrd = string.Empty;
            if (Convert.ToBase64String(getPreRegistraionSignatureKey(PreRegistrationData)).Trim().Equals(PreRegistrationData.signature.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain order is IDNo, dateStamp, Phone, DeviceId, serviceName, the fixed text "100",
        /// Passwrd and finally "SignatureVersion4". Swapping any two steps changes every later key,
        /// so a client must hash in exactly this order. Every field must be non-null, because UTF-8
        /// encoding of a null string throws.
        /// </summary>
        private byte[] getPreRegistraionSignatureKey(FetchPreRegistrationRequest PreRegistrationData)
        {
            string key = "YOUR_SECRET_KEY";
            // Encoding the character array gives the same bytes as encoding the string directly.
            // The same first step opens every chain in this file.
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kIDNo = HmacSHA256(PreRegistrationData.IDNo, kSecret);
            byte[] datekIDNo = HmacSHA256(PreRegistrationData.dateStamp, kIDNo);
            byte[] kPhone = HmacSHA256(PreRegistrationData.Phone, datekIDNo);
            byte[] kdevice = HmacSHA256(PreRegistrationData.DeviceId, kPhone);
            byte[] kService = HmacSHA256(PreRegistrationData.serviceName, kdevice);
            // The company step hashes the literal "100", so the request's own company code has no
            // effect on this signature.
            byte[] kCompany = HmacSHA256("100", kService);
            // Passwrd is always empty by the time this runs, because the verifier clears it first.
            // This step therefore hashes the empty string under the previous key.
            byte[] Passwrd = HmacSHA256(PreRegistrationData.Passwrd, kCompany);
            // Every chain in this file ends with this step, so the key is a 32-byte HMAC-SHA256
            // value. Base64 turns those 32 bytes into 44 characters ending in one "=".
            byte[] kSigning = HmacSHA256("SignatureVersion4", Passwrd);
            return kSigning;
        }

        /// <summary>
        /// Uses the same trim-and-compare rule as the other verifiers. The parameter list and the
        /// hash chain both put the mobile number before the company code.
        /// </summary>
        private bool VerifySignatureForKYCCustRegistration(string signatureReceived, string dateStamp, string serviceName, string CustomerMobileNo, string CompanyCode, string deviceID, string CustomerNationality, string CustomerIDNo, string CustomerName)
        {
            if (Convert.ToBase64String(getKYCCustRegistrationSignatureKey(dateStamp, serviceName, CustomerMobileNo, CompanyCode, deviceID, CustomerNationality, CustomerIDNo, CustomerName)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain is dateStamp, serviceName, mobile, company, device, nationality, ID number,
        /// name, then "SignatureVersion4". For example, a client that hashes the company before the
        /// mobile number gets a different key from the third step on and is rejected.
        /// </summary>
        private byte[] getKYCCustRegistrationSignatureKey(string dateStamp, string serviceName, string CustomerMobileNo, string CompanyCode, string deviceID, string CustomerNationality, string CustomerIDNo, string CustomerName)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kService = HmacSHA256(serviceName, kDate);
            byte[] kPhone = HmacSHA256(CustomerMobileNo, kService);

            byte[] kcompanyCode = HmacSHA256(CompanyCode, kPhone);
            byte[] device = HmacSHA256(deviceID, kcompanyCode);
            byte[] CNationality = HmacSHA256(CustomerNationality, device);
            byte[] CIDNo = HmacSHA256(CustomerIDNo, CNationality);
            byte[] CName = HmacSHA256(CustomerName, CIDNo);

            byte[] kSigning = HmacSHA256("SignatureVersion4", CName);
            return kSigning;
        }

        /// <summary>
        /// The video, image and document checks build the same five-field chain: dateStamp,
        /// serviceName, CompanyCode, deviceID and one upload-specific field. They differ only in
        /// which value comes last.
        /// </summary>
        private bool VerifySignatureForKYCVideoUpload(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID, string VideoName)
        {
            if (Convert.ToBase64String(getKYCVideoSignatureKey(dateStamp, serviceName, CompanyCode, deviceID, VideoName)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain is dateStamp, serviceName, CompanyCode, deviceID, VideoName, then
        /// "SignatureVersion4".
        /// </summary>
        private byte[] getKYCVideoSignatureKey(string dateStamp, string serviceName, string CompanyCode, string deviceID, string VideoName)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kService = HmacSHA256(serviceName, kDate);
            byte[] kcompanyCode = HmacSHA256(CompanyCode, kService);
            byte[] device = HmacSHA256(deviceID, kcompanyCode);
            byte[] kVideoName = HmacSHA256(VideoName, device);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kVideoName);
            return kSigning;
        }

        /// <summary>
        /// This is the image-upload verifier. It compares the Base64 key from
        /// getKYCUImgSignatureKey with the trimmed received value.
        /// </summary>
        private bool VerifySignatureForKYCImgUpload(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID, string ImgName)
        {
            if (Convert.ToBase64String(getKYCUImgSignatureKey(dateStamp, serviceName, CompanyCode, deviceID, ImgName)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain is dateStamp, serviceName, CompanyCode, deviceID, ImgName, then
        /// "SignatureVersion4".
        /// </summary>
        private byte[] getKYCUImgSignatureKey(string dateStamp, string serviceName, string CompanyCode, string deviceID, string ImgName)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kService = HmacSHA256(serviceName, kDate);
            byte[] kcompanyCode = HmacSHA256(CompanyCode, kService);
            byte[] device = HmacSHA256(deviceID, kcompanyCode);
            byte[] kImgName = HmacSHA256(ImgName, device);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kImgName);
            return kSigning;
        }

        /// <summary>
        /// This is the document-upload verifier, with customerPreRegID as the last signed field.
        /// </summary>
        private bool VerifySignatureForKYCDocUpload(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID, string customerPreRegID)
        {
            if (Convert.ToBase64String(getKYCUDocSignatureKey(dateStamp, serviceName, CompanyCode, deviceID, customerPreRegID)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain is dateStamp, serviceName, CompanyCode, deviceID, customerPreRegID, then
        /// "SignatureVersion4".
        /// </summary>
        private byte[] getKYCUDocSignatureKey(string dateStamp, string serviceName, string CompanyCode, string deviceID, string customerPreRegID)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kService = HmacSHA256(serviceName, kDate);
            byte[] kcompanyCode = HmacSHA256(CompanyCode, kService);
            byte[] device = HmacSHA256(deviceID, kcompanyCode);
            byte[] kPreRegID = HmacSHA256(customerPreRegID, device);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kPreRegID);
            return kSigning;
        }

        /// <summary>
        /// Reads every field from the DocuploadsRequest itself, including signature, which must be
        /// non-null.
        /// </summary>
        private bool VerifySignatureForAddDocuments(DocuploadsRequest objDocuploadrequest)
        {
            if (Convert.ToBase64String(getAddDocumentsSignatureKey(objDocuploadrequest)).Trim().Equals(objDocuploadrequest.signature.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain is dateStamp, serviceName, companyCode, deviceId, custid, then
        /// "SignatureVersion4".
        /// </summary>
        private byte[] getAddDocumentsSignatureKey(DocuploadsRequest objDocuploadrequest)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] datekSecret = HmacSHA256(objDocuploadrequest.dateStamp, kSecret);
            byte[] kservice = HmacSHA256(objDocuploadrequest.serviceName, datekSecret);
            byte[] kcompanyCode = HmacSHA256(objDocuploadrequest.companyCode, kservice);
            byte[] device = HmacSHA256(objDocuploadrequest.deviceId, kcompanyCode);
            // custid goes through Convert.ToString, so a non-string value is hashed as its text
            // form, and the client must sign that same text.
            byte[] kcustid = HmacSHA256(Convert.ToString(objDocuploadrequest.custid), device);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kcustid);
            return kSigning;
        }

        /// <summary>
        /// The parameters run signature, dateStamp, deviceId, serviceName, phoneNumber,
        /// CompanyCode, OTP. PreRegVerifyOTP and authenticateAndVerifyOTP both call it.
        /// </summary>
        private bool VerifySignatureForKYCOTPVerification(string signatureReceived, string dateStamp, string deviceId, string serviceName, string phoneNumber, string CompanyCode, string OTP)
        {
            if (Convert.ToBase64String(getVerifyKYCOTPSignatureKey(dateStamp, deviceId, serviceName, phoneNumber, CompanyCode, OTP)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain starts with the OTP, then takes dateStamp, phoneNumber, deviceId, serviceName
        /// and CompanyCode. This differs from the parameter order, so clients must follow the hash
        /// order, not the argument list.
        /// </summary>
        private byte[] getVerifyKYCOTPSignatureKey(string dateStamp, string deviceId, string serviceName, string phoneNumber, string CompanyCode, string OTP)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kOTP = HmacSHA256(OTP, kSecret);
            byte[] datekOTP = HmacSHA256(dateStamp, kOTP);
            byte[] kPhone = HmacSHA256(phoneNumber, datekOTP);
            byte[] kdevice = HmacSHA256(deviceId, kPhone);
            byte[] kService = HmacSHA256(serviceName, kdevice);
            byte[] kCompany = HmacSHA256(CompanyCode, kService);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kCompany);
            return kSigning;
        }

        /// <summary>
        /// This is the KYC-approval verifier, with the customer mobile and ID numbers as its last
        /// two signed fields.
        /// </summary>
        private bool VerifySignatureForKYCApprove(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID, string CustMobileNo, string CustIIDNo)
        {
            if (Convert.ToBase64String(getKYCApproveSignatureKey(dateStamp, serviceName, CompanyCode, deviceID, CustMobileNo, CustIIDNo)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain is dateStamp, serviceName, CompanyCode, deviceID, CustMobileNo, CustIIDNo,
        /// then "SignatureVersion4".
        /// </summary>
        private byte[] getKYCApproveSignatureKey(string dateStamp, string serviceName, string CompanyCode, string deviceID, string CustMobileNo, string CustIIDNo)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kService = HmacSHA256(serviceName, kDate);
            byte[] kcompanyCode = HmacSHA256(CompanyCode, kService);
            byte[] device = HmacSHA256(deviceID, kcompanyCode);
            byte[] kPhone = HmacSHA256(CustMobileNo, device);
            byte[] CIDNo = HmacSHA256(CustIIDNo, kPhone);
            byte[] kSigning = HmacSHA256("SignatureVersion4", CIDNo);
            return kSigning;
        }
        /// <summary>
        /// Has no signature check. A first-row STATUS of "1" gives status 1, and any other value
        /// gives status 2. A null or empty table leaves ApiResponse unset. The log entry here is
        /// written whether or not the developer-log setting is on. Any exception, including one
        /// from logging, is caught and returned as status 5.
        /// </summary>
        internal FetchFCMCheckResponse FetchFCMCheck(FetchFCMCheckRequest FetchFCMCheckData)
        {
            FetchFCMCheckResponse response = new FetchFCMCheckResponse();
            try
            {
                logic = new TORNENO_LOGIC();

                DataTable objDataTable = logic.FetchFCMCheck(FetchFCMCheckData);
                if (objDataTable != null && objDataTable.Rows.Count > 0)
                {
                    // STATUS is compared as text, so a numeric 1 and the string "1" both match
                    // after ToString.
                    if (objDataTable.Rows[0]["STATUS"].ToString() == "1")
                    {
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        response.ApiResponse = GetApiResponse(1, "SUCCESS", " SuccessFully Updated");
                    }
                    else
                    {
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        response.ApiResponse = GetApiResponse(2, "SUCCESS", " Updation Failed");
                    }
                }

                // This log entry sets no resValue or userID.
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC143MUSR";
                objMLoG.serviceName = "FetchFCMCheck";
                objMLoG.reqValue = JsonConvert.SerializeObject(FetchFCMCheckData);
                objMLoG.deviceID = Convert.ToString(FetchFCMCheckData.DeviceId);
                objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);

            }
            catch (Exception ex)
            {
                // Status 5 is the catch-all code in this file. The full exception text goes into
                // the log's serviceStatus, and the error entry uses its own table label.
                response.ApiResponse = GetApiResponse(5, "FAILURE", "Some Error Occured !");
                MLog objMLoG = new MLog();
                objMLoG.tableName = "Catch Error-Helper";
                objMLoG.serviceName = "FetchFCMCheck";
                objMLoG.reqValue = JsonConvert.SerializeObject(FetchFCMCheckData);
                objMLoG.deviceID = Convert.ToString(FetchFCMCheckData.DeviceId);
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.userID = string.Empty;
                objMLoG.serviceStatus = ex.ToString();
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// resp is passed on to the data layer, whose return value replaces the local response
        /// entirely. A bad signature returns status 2, and any exception becomes status 5.
        /// </summary>
        internal FetchParameterResponse FetchParameter(FetchParameterRequest FetchParameterData, FetchParameterResponse resp)
        {
            FetchParameterResponse response = new FetchParameterResponse();
            try
            {
                logic = new TORNENO_LOGIC();

                // Ten request fields take part. getFetchParameterSignatureKey fixes the order in
                // which they are hashed.
                if (VerifySignatureForFetchParameter(FetchParameterData.signature, FetchParameterData.dateStamp, FetchParameterData.CompanyCode, FetchParameterData.serviceName, FetchParameterData.PdtCode, FetchParameterData.CustomerID, FetchParameterData.DeviceID, FetchParameterData.CurrCode, FetchParameterData.DeliveryType, FetchParameterData.ContryCode))
                {

                    // If the data layer returns null, the next line throws. The catch then creates
                    // a new response, and the caller gets status 5 rather than null.
                    response = logic.FetchParameter(FetchParameterData, resp);
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully SOI and POT");
                }
                else
                {
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
                }

                if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
                {
                    MLog objMLoG = new MLog();
                    objMLoG.tableName = "FetchPOTSOI";
                    objMLoG.serviceName = "FetchPOTSOI";
                    objMLoG.reqValue = JsonConvert.SerializeObject(FetchParameterData);
                    // When this point is reached, response came back non-null from the data layer
                    // or is the fresh object built on the signature-failure path.
                    if (response != null)
                    {
                        objMLoG.resValue = JsonConvert.SerializeObject(response);
                    }
                    objMLoG.deviceID = Convert.ToString(FetchParameterData.DeviceID);
                    objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                    objMLoG.reqFrom = "1";
                    logic.writeLog(objMLoG);
                }

            }
            catch (Exception ex)
            {
                // Keeps a partial response from the data layer when there is one, and creates a
                // fresh object only when response is null.
                response = response ?? new FetchParameterResponse();
                response.ApiResponse = GetApiResponse(5, "FAILURE", "Some Error Occured !");
                MLog objMLoG = new MLog();
                objMLoG.tableName = "Catch Error-Helper";
                objMLoG.serviceName = "FetchPOTSOI";
                objMLoG.reqValue = JsonConvert.SerializeObject(FetchParameterData);
                objMLoG.deviceID = Convert.ToString(FetchParameterData.DeviceID);
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.userID = string.Empty;
                objMLoG.serviceStatus = ex.ToString();
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// serviceName is converted to text before hashing, and every other field is passed on as
        /// received.
        /// </summary>
        private bool VerifySignatureForFetchParameter(string signatureReceived, string dateStamp, string CompanyCode, string serviceName, string Product, string CustomerID, string DeviceId, string curr, string DeliveryTpe, string Country)
        {
            if (Convert.ToBase64String(getFetchParameterSignatureKey(dateStamp, CompanyCode, Convert.ToString(serviceName), Product, CustomerID, DeviceId, curr, DeliveryTpe, Country)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain is dateStamp, CompanyCode, serviceName, Product, CustomerID, DeviceId, curr,
        /// DeliveryTpe, Country, then "SignatureVersion4". The company comes before the service
        /// here, the reverse of most chains in this file.
        /// </summary>
        private byte[] getFetchParameterSignatureKey(string dateStamp, string CompanyCode, string serviceName, string Product, string CustomerID, string DeviceId, string curr, string DeliveryTpe, string Country)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] datekSecret = HmacSHA256(dateStamp, kSecret);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, datekSecret);
            byte[] kservice = HmacSHA256(serviceName, kCompanyCode);
            byte[] kproduct = HmacSHA256(Product, kservice);
            byte[] CustomerId = HmacSHA256(CustomerID, kproduct);
            byte[] Deviceid = HmacSHA256(Convert.ToString(DeviceId), CustomerId);
            byte[] CurrCode = HmacSHA256(curr, Deviceid);
            byte[] Deliverytpe = HmacSHA256(DeliveryTpe, CurrCode);
            byte[] Cntry = HmacSHA256(Country, Deliverytpe);
            byte[] kSigning = HmacSHA256("SignatureVersion4", Cntry);
            return kSigning;
        }

        /// <summary>
        /// Reports whatever code and message the first result row carries. RESPONSECODE is parsed
        /// with Convert.ToInt32, and only 1 maps to "SUCCESS". With no rows the code stays 0 and
        /// the message empty, so the reply is status 0 "FAILURE". A non-numeric RESPONSECODE throws
        /// FormatException, which is not caught here.
        /// </summary>
        internal DocuploadsResponse Docuploads(DocuploadsRequest objDocuploadrequest)
        {
            DocuploadsResponse response = new DocuploadsResponse();
            logic = new TORNENO_LOGIC();
            int responceCode = 0;

            string message = string.Empty;
            if (VerifySignatureForAddDocuments(objDocuploadrequest))
            {
                DataTable objDataTable = logic.Docuploads(objDocuploadrequest);
                if (objDataTable != null && objDataTable.Rows.Count > 0)
                {
                    responceCode = Convert.ToInt32(objDataTable.Rows[0]["RESPONSECODE"].ToString());
                    message = objDataTable.Rows[0]["RESPONSEMSG"].ToString();
                }
                // For example, a row with RESPONSECODE "1" gives status 1 "SUCCESS". A row with
                // "4" gives status 4 "FAILURE" with the row's RESPONSEMSG as details.
                response.ApiResponse = GetApiResponse(responceCode, responceCode == 1 ? "SUCCESS" : "FAILURE", message);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC147RM";
                objMLoG.serviceName = "Docuploads";
                objMLoG.reqValue = JsonConvert.SerializeObject(objDocuploadrequest);
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.deviceID = Convert.ToString(objDocuploadrequest.deviceId);
                objMLoG.userID = string.Empty;
                objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// The chain is userName, bank, currency, rate1, rate2, then "SignatureVersion4". No date
        /// takes part, so the same inputs give the same signature every day.
        /// </summary>
        private byte[] getSignatureKey(string userName, string bank, string currency, string rate1, string rate2)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kName = HmacSHA256(userName, kSecret);
            byte[] kbank = HmacSHA256(bank, kName);
            byte[] kCur = HmacSHA256(currency, kbank);
            byte[] krate1 = HmacSHA256(rate1, kCur);
            byte[] krate2 = HmacSHA256(rate2, krate1);
            byte[] kSigning = HmacSHA256("SignatureVersion4", krate2);
            return kSigning;
        }
        /// <summary>
        /// This four-argument overload hashes userName first, then dateStamp, password and
        /// serviceName, which is not the order of its parameters. VerifySignatureForDataFetch
        /// passes its arguments by position, so both the parameter order and the hash order must be
        /// kept.
        /// </summary>
        private byte[] getSignatureKeyForDataFetch(string dateStamp, string serviceName, string userName, string password)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kName = HmacSHA256(userName, kSecret);
            byte[] datekName = HmacSHA256(dateStamp, kName);
            byte[] kPass = HmacSHA256(password, datekName);
            byte[] kService = HmacSHA256(serviceName, kPass);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kService);
            return kSigning;
        }
        /// <summary>
        /// This three-argument overload hashes mPIN, dateStamp, then serviceName. All parameters
        /// are strings, so the overload is chosen by argument count alone.
        /// </summary>
        private byte[] getSignatureKeyForDataFetch(string dateStamp, string serviceName, string mPIN)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kMPIN = HmacSHA256(mPIN, kSecret);
            byte[] datekMPIN = HmacSHA256(dateStamp, kMPIN);
            byte[] kService = HmacSHA256(serviceName, datekMPIN);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kService);
            return kSigning;
        }
        /// <summary>
        /// The core step of every chain: HMAC-SHA256 of the UTF-8 bytes of data under key,
        /// returning 32 bytes. HMAC accepts keys of any length, so both the first key bytes and
        /// earlier 32-byte outputs work. A new algorithm object is created for each call and
        /// disposed by the using block. A null data string throws from GetBytes.
        /// </summary>
        private static byte[] HmacSHA256(String data, byte[] key)
        {
            using (KeyedHashAlgorithm algorithm = KeyedHashAlgorithm.Create("HmacSHA256"))
            {
                algorithm.Key = key;
                return algorithm.ComputeHash(Encoding.UTF8.GetBytes(data));
            }
        }

        /// <summary>
        /// Pairs with getSignatureKey and uses the same trim-and-compare rule as the other
        /// verifiers.
        /// </summary>
        private bool VerifySignature(string signatureReceived, string userName, string bank, string currency, string rate1, string rate2)
        {
            if (Convert.ToBase64String(getSignatureKey(userName, bank, currency, rate1, rate2)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// This five-argument overload calls the four-argument key helper, moving dateStamp and
        /// serviceName ahead of userName and password.
        /// </summary>
        private bool VerifySignatureForDataFetch(string signatureReceived, string userName, string dateStamp, string serviceName, string password)
        {
            if (Convert.ToBase64String(getSignatureKeyForDataFetch(dateStamp, serviceName, userName, password)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }
        /// <summary>
        /// This four-argument overload is for mPIN signing. Both overloads take only strings, so a
        /// call with five strings always reaches the password form.
        /// </summary>
        private bool VerifySignatureForDataFetch(string signatureReceived, string mPin, string dateStamp, string serviceName)
        {
            if (Convert.ToBase64String(getSignatureKeyForDataFetch(dateStamp, serviceName, mPin)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Builds the status block from StatusCode, Message and Details as given. TimeStamp is
        /// local time as yyyy-MM-dd HH:mm:ss, then the literal text GMT, then the local UTC offset.
        /// For example, a zone three hours ahead of UTC ends with GMT+03:00.
        /// </summary>
        internal ApiResponseData GetApiResponse(int statusCode, string message, string details)
        {
            ApiResponseData objApiResponseData = new ApiResponseData
            {
                StatusCode = statusCode,
                Message = message,
                Details = details,
                TimeStamp = DateTime.UtcNow.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss \"GMT\"zzz")
            };
            return objApiResponseData;
        }

        /// <summary>
        /// Rows to a list of T: each column fills the property of the same name (DBNull and columns with no property are skipped).
        /// </summary>
        internal static System.Collections.Generic.List<T> ConvertDataTable<T>(DataTable dt)
        {
            System.Collections.Generic.List<T> data = new System.Collections.Generic.List<T>();
            foreach (DataRow row in dt.Rows)
            {
                // The true flag allows a non-public parameterless constructor. A T with no
                // parameterless constructor at all throws MissingMethodException.
                T item = (T)Activator.CreateInstance(typeof(T), true);
                foreach (DataColumn column in dt.Columns)
                {
                    // GetProperty matches names case-sensitively, so a column named customerid
                    // will not fill a CustomerID property.
                    System.Reflection.PropertyInfo pro = typeof(T).GetProperty(column.ColumnName);
                    // A nullable property is converted to its underlying type. For example, an
                    // Int64 cell holding 7 becomes ChangeType(7L, typeof(int)) = 7 for an int?
                    // property. A value that cannot convert throws and aborts the whole mapping.
                    if (pro != null && row[column] != DBNull.Value)
                        pro.SetValue(item, Convert.ChangeType(row[column], Nullable.GetUnderlyingType(pro.PropertyType) ?? pro.PropertyType), null);
                }
                // Every row yields one item, even when no column matched. An empty table gives an
                // empty list, and a row whose columns all go unmatched gives a default-valued
                // item.
                data.Add(item);
            }
            return data;
        }

        /// <summary>
        /// The signature covers dateStamp, DeviceId, serviceName, CompanyCode and custId. On
        /// success, whatever notice list the data layer returns is placed in Notice with status 1,
        /// whether it holds items or not.
        /// </summary>
        internal FetchNotificResponse Notification(FetchNotificRequest notice)
        {
            FetchNotificResponse response = new FetchNotificResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureNotification(notice.signature, notice.dateStamp, notice.DeviceId, notice.serviceName, notice.custId, notice.CompanyCode))
            {
                response.Notice = logic.Notification(notice);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                response.ApiResponse = GetApiResponse(1, "SUCCESS", "Notification fetched Succesfully");
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC143NTF";
                objMLoG.serviceName = "Notification";
                objMLoG.reqValue = JsonConvert.SerializeObject(notice);
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.deviceID = Convert.ToString(notice.DeviceId);
                objMLoG.userID = Convert.ToString(notice.custId);
                objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// Same signature and shape as Notification, but it calls the data layer's
        /// NotificationIsRead and returns that result in Notice.
        /// </summary>
        internal FetchNotificResponse NotificationIsRead(FetchNotificRequest noticeIsRead)
        {
            FetchNotificResponse response = new FetchNotificResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureNotification(noticeIsRead.signature, noticeIsRead.dateStamp, noticeIsRead.DeviceId, noticeIsRead.serviceName, noticeIsRead.custId, noticeIsRead.CompanyCode))
            {
                response.Notice = logic.NotificationIsRead(noticeIsRead);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                response.ApiResponse = GetApiResponse(1, "SUCCESS", "Notification updated Succesfully");
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objMLoG = new MLog();
                objMLoG.tableName = "PBC143NTF";
                objMLoG.serviceName = "NotificationIsRead";
                objMLoG.reqValue = JsonConvert.SerializeObject(noticeIsRead);
                objMLoG.resValue = JsonConvert.SerializeObject(response);
                objMLoG.deviceID = Convert.ToString(noticeIsRead.DeviceId);
                objMLoG.userID = Convert.ToString(noticeIsRead.custId);
                objMLoG.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                objMLoG.reqFrom = "1";
                logic.writeLog(objMLoG);
            }
            return response;
        }

        /// <summary>
        /// This is the shared verifier for both notification entry points. Its parameters list
        /// custId before CompanyCode.
        /// </summary>
        private bool VerifySignatureNotification(string signatureReceived, string dateStamp, string deviceId, string serviceName, string custId, string CompanyCode)
        {
            if (Convert.ToBase64String(getNotifictaionSignatureKey(dateStamp, deviceId, serviceName, custId, CompanyCode)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }
        /// <summary>
        /// The hash order puts CompanyCode before custId, the reverse of the parameter order. The
        /// full chain is dateStamp, deviceId, serviceName, CompanyCode, custId, then
        /// "SignatureVersion4".
        /// </summary>
        private byte[] getNotifictaionSignatureKey(string dateStamp, string deviceId, string serviceName, string custId, string CompanyCode)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] datekSecret = HmacSHA256(dateStamp, kSecret);
            byte[] kdeviceId = HmacSHA256(deviceId, datekSecret);
            byte[] kserviceName = HmacSHA256(serviceName, kdeviceId);
            byte[] kCompany = HmacSHA256(CompanyCode, kserviceName);
            byte[] kcustId = HmacSHA256(custId, kCompany);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kcustId);
            return kSigning;
        }
        /// <summary>
        /// This is the transaction verifier, covering nine request values that end with the amount
        /// and the two rate-related fields.
        /// </summary>
        private bool VerifySignatureForAddTransaction(string signatureReceived, string dateStamp, string companycode, string serviceName, string customerId, string deviceId, string remitterId, string amount, string RMRate, string RMLCAmt)
        {
            if (Convert.ToBase64String(getAddTransactionSignatureKey(dateStamp, companycode, serviceName, customerId, deviceId, remitterId, amount, RMRate, RMLCAmt)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }
        /// <summary>
        /// The chain is dateStamp, companycode, serviceName, customerId, deviceId, remitterId,
        /// amount, RMRate, RMLCAmt, then "SignatureVersion4". Amounts are hashed as the exact text
        /// the client sent, so "10" and "10.00" sign differently.
        /// </summary>
        private byte[] getAddTransactionSignatureKey(string dateStamp, string companycode, string serviceName, string customerId, string deviceId, string remitterId, string amount, string RMRate, string RMLCAmt)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] datecompanycode = HmacSHA256(dateStamp, kSecret);
            byte[] kcompanycode = HmacSHA256(companycode, datecompanycode);
            byte[] kserviceName = HmacSHA256(serviceName, kcompanycode);
            byte[] kcustomerId = HmacSHA256(customerId, kserviceName);
            byte[] kdeviceId = HmacSHA256(deviceId, kcustomerId);
            byte[] kremitterId = HmacSHA256(remitterId, kdeviceId);
            byte[] kamount = HmacSHA256(amount, kremitterId);
            byte[] kRMRate = HmacSHA256(RMRate, kamount);
            byte[] kRMLCAmt = HmacSHA256(RMLCAmt, kRMRate);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kRMLCAmt);
            return kSigning;
        }

        /// <summary>
        /// Uses the same trim-and-compare rule, with phoneNumber as a signed field.
        /// </summary>
        private bool VerifySignatureResendOTPMPIN(string signatureReceived, string dateStamp, string deviceId, string serviceName, string phoneNumber, string CompanyCode)
        {
            if (Convert.ToBase64String(getResendOTPSignatureKeyPIN(dateStamp, deviceId, serviceName, phoneNumber, CompanyCode)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// This builds the same chain as getResendOTPSignatureKey, so both produce identical bytes
        /// for identical inputs.
        /// </summary>
        private byte[] getResendOTPSignatureKeyPIN(string dateStamp, string deviceId, string serviceName, string phoneNumber, string CompanyCode)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] datekPhone = HmacSHA256(dateStamp, kSecret);
            byte[] kPhone = HmacSHA256(phoneNumber, datekPhone);
            byte[] kdevice = HmacSHA256(deviceId, kPhone);
            byte[] kService = HmacSHA256(serviceName, kdevice);
            byte[] kCompany = HmacSHA256(CompanyCode, kService);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kCompany);
            return kSigning;
        }

        /// <summary>
        /// authenticateAndResendOTP calls this verifier.
        /// </summary>
        private bool VerifySignatureResendOTP(string signatureReceived, string dateStamp, string deviceId, string serviceName, string phoneNumber, string CompanyCode)
        {
            if (Convert.ToBase64String(getResendOTPSignatureKey(dateStamp, deviceId, serviceName, phoneNumber, CompanyCode)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain is dateStamp, phoneNumber, deviceId, serviceName, CompanyCode, then
        /// "SignatureVersion4".
        /// </summary>
        private byte[] getResendOTPSignatureKey(string dateStamp, string deviceId, string serviceName, string phoneNumber, string CompanyCode)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] datekPhone = HmacSHA256(dateStamp, kSecret);
            byte[] kPhone = HmacSHA256(phoneNumber, datekPhone);
            byte[] kdevice = HmacSHA256(deviceId, kPhone);
            byte[] kService = HmacSHA256(serviceName, kdevice);
            byte[] kCompany = HmacSHA256(CompanyCode, kService);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kCompany);
            return kSigning;
        }

        /// <summary>
        /// This verifier signs no phone number or customer field, only the date, device, service
        /// and company values.
        /// </summary>
        private bool VerifySignatureResendOTPBENE(string signatureReceived, string dateStamp, string deviceId, string serviceName, string CompanyCode)
        {
            if (Convert.ToBase64String(getResendOTPSignatureKeyBENE(dateStamp, deviceId, serviceName, CompanyCode)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain is dateStamp, deviceId, serviceName, CompanyCode, then "SignatureVersion4".
        /// </summary>
        private byte[] getResendOTPSignatureKeyBENE(string dateStamp, string deviceId, string serviceName, string CompanyCode)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kdevice = HmacSHA256(deviceId, kDate);
            byte[] kService = HmacSHA256(serviceName, kdevice);
            byte[] kCompany = HmacSHA256(CompanyCode, kService);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kCompany);
            return kSigning;
        }

        /// <summary>
        /// This verifier adds the transaction reference as the last signed field.
        /// </summary>
        private bool VerifySignatureResendOTPTXN(string signatureReceived, string dateStamp, string deviceId, string serviceName, string CompanyCode, string txnRefNo)
        {
            if (Convert.ToBase64String(getResendOTPSignatureKeyTXN(dateStamp, deviceId, serviceName, CompanyCode, txnRefNo)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain is dateStamp, deviceId, serviceName, CompanyCode, txnRefNo, then
        /// "SignatureVersion4".
        /// </summary>
        private byte[] getResendOTPSignatureKeyTXN(string dateStamp, string deviceId, string serviceName, string CompanyCode, string txnRefNo)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kdevice = HmacSHA256(deviceId, kDate);
            byte[] kService = HmacSHA256(serviceName, kdevice);
            byte[] kCompany = HmacSHA256(CompanyCode, kService);
            byte[] kTxn = HmacSHA256(txnRefNo, kCompany);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kTxn);
            return kSigning;
        }

        /// <summary>
        /// Arguments are passed by position to the key helper, in the same order as the parameters.
        /// </summary>
        private bool VerifySignatureVerifyOTPBENE(string signatureReceived, string dateStamp, string deviceId, string serviceName, string CompanyCode, string OTP, string BeneficiaryID, string CustomerID)
        {
            if (Convert.ToBase64String(getVerifyOTPSignatureKeyBENE(dateStamp, deviceId, serviceName, CompanyCode, OTP, BeneficiaryID, CustomerID)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain starts with the OTP, then takes dateStamp, deviceId, serviceName, CompanyCode,
        /// BeneficiaryID and CustomerID, then "SignatureVersion4".
        /// </summary>
        private byte[] getVerifyOTPSignatureKeyBENE(string dateStamp, string deviceId, string serviceName, string CompanyCode, string OTP, string BeneficiaryID, string CustomerID)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kOTP = HmacSHA256(OTP, kSecret);
            byte[] datekOTP = HmacSHA256(dateStamp, kOTP);
            byte[] kdevice = HmacSHA256(deviceId, datekOTP);
            byte[] kService = HmacSHA256(serviceName, kdevice);
            byte[] kCompany = HmacSHA256(CompanyCode, kService);
            byte[] kBene = HmacSHA256(BeneficiaryID, kCompany);
            byte[] kCustomer = HmacSHA256(CustomerID, kBene);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kCustomer);
            return kSigning;
        }

        /// <summary>
        /// Reads every field from the request object, including a signature that must be non-null.
        /// </summary>
        private bool VerifySignatureBuildVerRequest(FetchBuildVerRequest userData)
        {
            if (Convert.ToBase64String(getBuildVerSignatureKey(userData)).Trim().Equals(userData.signature.Trim()))
                return true;
            else
                return false;
        }
        /// <summary>
        /// The chain is dateStamp, deviceId, serviceName, companyCode, then "SignatureVersion4".
        /// </summary>
        private byte[] getBuildVerSignatureKey(FetchBuildVerRequest userData)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] datekdateStamp = HmacSHA256(userData.dateStamp, kSecret);
            byte[] kdeviceId = HmacSHA256(userData.deviceId, datekdateStamp);
            byte[] kserviceName = HmacSHA256(userData.serviceName, kdeviceId);

            byte[] kCompanyCode = HmacSHA256(userData.companyCode, kserviceName);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kCompanyCode);
            return kSigning;
        }

        #region
        /// <summary>
        /// The chain is dateStamp, serviceName, mobile, company, device, Name, Email, reason,
        /// description, then "SignatureVersion4". Free-text fields are hashed exactly as sent, so
        /// any change in spacing or case fails the check.
        /// </summary>
        private byte[] getContactUsKey(string dateStamp, string serviceName, string CustomerMobileNo, string CompanyCode, string deviceID, string Name, string Email, string reason, string description)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kService = HmacSHA256(serviceName, kDate);
            byte[] kPhone = HmacSHA256(CustomerMobileNo, kService);

            byte[] kcompanyCode = HmacSHA256(CompanyCode, kPhone);
            byte[] device = HmacSHA256(deviceID, kcompanyCode);
            byte[] kname = HmacSHA256(Name, device);
            byte[] kEmail = HmacSHA256(Email, kname);
            byte[] kReason = HmacSHA256(reason, kEmail);
            byte[] kdescription = HmacSHA256(description, kReason);

            byte[] kSigning = HmacSHA256("SignatureVersion4", kdescription);
            return kSigning;
        }

        /// <summary>
        /// Compares the Base64 of getContactUsKey with the trimmed received signature.
        /// </summary>
        private bool VerifySignatureForContactUs(string signatureReceived, string dateStamp, string serviceName, string CustomerMobileNo, string CompanyCode, string deviceID, string Name, string Email, string reason, string description)
        {
            if (Convert.ToBase64String(getContactUsKey(dateStamp, serviceName, CustomerMobileNo, CompanyCode, deviceID, Name, Email, reason, description)).Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }

        #endregion

        #region Fetch PIN API
        /// <summary>
        /// Reads every field from the request, including its signature.
        /// </summary>
        private bool VerifySignatureUpdatePINRequest(FetchUpdatePINRequest userData)
        {
            if (Convert.ToBase64String(getUpdatePINSignatureKey(userData)).Trim().Equals(userData.signature.Trim()))
                return true;
            else
                return false;
        }
        /// <summary>
        /// The chain starts with custID, then takes dateStamp, DeviceID and serviceName. The
        /// company step hashes the fixed text "100" instead of a request field.
        /// </summary>
        private byte[] getUpdatePINSignatureKey(FetchUpdatePINRequest userData)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kcustID = HmacSHA256(userData.custID, kSecret);
            byte[] kdateStamp = HmacSHA256(userData.dateStamp, kcustID);
            byte[] kdeviceId = HmacSHA256(userData.DeviceID, kdateStamp);
            byte[] kserviceName = HmacSHA256(userData.serviceName, kdeviceId);
            byte[] kCompany = HmacSHA256("100", kserviceName);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kCompany);
            return kSigning;
        }
        /// <summary>
        /// Loads the user by phone and device through the logic field, which must already hold an
        /// instance, since this method does not create one. It copies the stored password into
        /// userData.Passwrd, or an empty string when no user is found. getForgetPINSignatureKey
        /// does not hash Passwrd, so that copy changes only the request object.
        /// </summary>
        private bool VerifySignatureFetchForgetPINRequest(FetchForgetPINRequest userData)
        {
            Login loginData = new Login();
            // Phone goes through ToString and then Convert.ToString, so a null Phone throws at
            // ToString.
            loginData = logic.AuthenticateUserWithMob(Convert.ToString(userData.Phone.ToString()), userData.DeviceId);
            if (loginData != null)
            {
                userData.Passwrd = Convert.ToString(loginData.Password);
            }
            else
            {
                userData.Passwrd = "";
            }
            if (Convert.ToBase64String(getForgetPINSignatureKey(userData)).Trim().Equals(userData.signature.Trim()))
                return true;
            else
                return false;
        }
        /// <summary>
        /// The chain is dateStamp, Phone, DeviceId, serviceName, the fixed "100", then
        /// "SignatureVersion4".
        /// </summary>
        private byte[] getForgetPINSignatureKey(FetchForgetPINRequest userData)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] datedateStamp = HmacSHA256(userData.dateStamp, kSecret);
            byte[] kphone = HmacSHA256(userData.Phone, datedateStamp);

            byte[] kDeviceId = HmacSHA256(userData.DeviceId, kphone);
            byte[] kService = HmacSHA256(userData.serviceName, kDeviceId);
            byte[] kCompany = HmacSHA256("100", kService);

            byte[] kSigning = HmacSHA256("SignatureVersion4", kCompany);
            return kSigning;
        }

        #endregion

        #region Activation Module Flow
        /// <summary>
        /// Checks run in order: a null or empty IPAddress fails with status 0, then the country IP
        /// check fails with status 4, then a bad signature fails with status 0 again. Only after
        /// all three pass does the data layer look up the account. The IP checks therefore run
        /// before the signature is known to be valid.
        /// </summary>
        internal ActivateAccountResponse authenticateAndActivateAccount(FetchActivateAccountRequest ActivateAccount)
        {
            ActivateAccountResponse activateResponse = new ActivateAccountResponse();
            logic = new TORNENO_LOGIC();
            string CustomerID = "0";
            if (ActivateAccount.IPAddress == null || ActivateAccount.IPAddress == string.Empty)
            {
                activateResponse.ApiResponse = GetApiResponse(0, "FAILURE", "Authentication is failed");
                activateResponse.customerId = "FAILURE";
            }
            //------------------------  To Check Activate IP address in Country table------------------
            else if (!logic.CheckActivateIPAddressCountry(ActivateAccount))
            {
                activateResponse.ApiResponse = GetApiResponse(4, "IPADDRESSINCORRECT", "You are not authorized to use app from this location. Please contact Northwind Remittance Co. for more information.");
                activateResponse.customerId = "FAILURE";
            }
            else if (VerifySignatureForFetchDeviceId(ActivateAccount))
            {
                DataTable dtCustomer = logic.fetchActivateUserAccount(ActivateAccount);
                if (dtCustomer != null && dtCustomer.Rows.Count > 0)
                {
                    // The first row's CustomerID decides success, and all rows are mapped into
                    // CustomerMail. With no rows, CustomerID stays "0" and the reply is status 2.
                    CustomerID = Convert.ToString(dtCustomer.Rows[0]["CustomerID"]);
                    activateResponse.CustomerMail = ConvertDataTable<CustomerMail>(dtCustomer);
                }
                if (CustomerID != "0")
                    activateResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Account Activation OTP Sent");
                else
                    activateResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Incorrect Input. Please verified it");
                // On this path customerId carries the looked-up value, or "0" on failure, whereas
                // the earlier gates set "FAILURE".
                activateResponse.customerId = CustomerID;
                activateResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                activateResponse.ApiResponse = GetApiResponse(0, "FAILURE", "Authentication is failed");
                activateResponse.customerId = "FAILURE";
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MUSR";
                objLog.serviceName = "authenticateAndActivateAccount";
                objLog.reqValue = JsonConvert.SerializeObject(ActivateAccount);
                objLog.resValue = JsonConvert.SerializeObject(activateResponse);
                objLog.deviceID = Convert.ToString(ActivateAccount.DeviceId);
                // The logged user is the local CustomerID, which stays "0" on every path except a
                // successful lookup.
                objLog.userID = Convert.ToString(CustomerID);
                objLog.serviceStatus = JsonConvert.SerializeObject(activateResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return activateResponse;
        }

        /// <summary>
        /// Uses the activation signature, which clears Passwrd first. It then adopts the data
        /// layer's response whole when it is non-null. A null result is the only "user does not
        /// exist" signal and gives status 2, the same code as a bad signature.
        /// </summary>
        internal ActivateAccountResponse authenticateAndFetchDeviceId(FetchActivateAccountRequest ActivateAccount)
        {
            ActivateAccountResponse deviceResponse = new ActivateAccountResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureForFetchDeviceId(ActivateAccount))
            {
                ActivateAccountResponse deviceData = logic.fetchDeviceId(ActivateAccount);
                if (deviceData != null)
                {
                    deviceResponse = deviceData;
                    deviceResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Device Id fetched successfully");
                }
                else
                {
                    deviceResponse.ApiResponse = GetApiResponse(2, "FAILURE", "User doesnot exist");
                }
                deviceResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                deviceResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
                deviceResponse.customerId = "FAILURE";
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MUSR";
                objLog.serviceName = "authenticateAndFetchDeviceId";
                objLog.reqValue = JsonConvert.SerializeObject(ActivateAccount);
                objLog.resValue = JsonConvert.SerializeObject(deviceResponse);
                objLog.deviceID = Convert.ToString(ActivateAccount.DeviceId);
                // customerId comes from the adopted data, or is "FAILURE" after a bad signature.
                objLog.userID = Convert.ToString(deviceResponse.customerId);
                objLog.serviceStatus = JsonConvert.SerializeObject(deviceResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return deviceResponse;
        }

        /// <summary>
        /// Verifies the resend-OTP signature, then treats the first row's CustomerID as the
        /// outcome. Any value other than "0" gives status 1, and all rows are mapped into
        /// CustomerMail.
        /// </summary>
        internal FetchResendOTPResponse authenticateAndResendOTP(FetchResendOTPRequest resendOTP)
        {
            FetchResendOTPResponse resendOTPResponse = new FetchResendOTPResponse();
            logic = new TORNENO_LOGIC();
            string CustomerID = "0";
            if (VerifySignatureResendOTP(resendOTP.signature, resendOTP.dateStamp, resendOTP.DeviceId, resendOTP.serviceName, resendOTP.Phone, resendOTP.CompanyCode))
            {
                DataTable table = logic.fetchResendOTP(resendOTP);
                if (table != null && table.Rows.Count > 0)
                {
                    CustomerID = Convert.ToString(table.Rows[0]["CustomerID"]);
                    resendOTPResponse.CustomerMail = ConvertDataTable<CustomerMail>(table);
                }
                // Unlike activation, customerId is set only on success, so a failure leaves it at
                // the response's default.
                if (CustomerID != "0")
                {
                    resendOTPResponse.customerId = CustomerID;
                    resendOTPResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Resent OTP is sucessfully");
                }
                else
                    resendOTPResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Resent OTP is failed");
                resendOTPResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                resendOTPResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MUSR";
                objLog.serviceName = "authenticateAndResendOTP";
                objLog.reqValue = JsonConvert.SerializeObject(resendOTP);
                objLog.resValue = JsonConvert.SerializeObject(resendOTPResponse);
                objLog.deviceID = Convert.ToString(resendOTP.DeviceId);
                objLog.userID = Convert.ToString(CustomerID);
                objLog.serviceStatus = JsonConvert.SerializeObject(resendOTPResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return resendOTPResponse;
        }

        /// <summary>
        /// Follows the same row-driven pattern as authenticateAndResendOTP, but verifies with the
        /// KYC OTP chain and reports status 3 when no customer comes back.
        /// </summary>
        internal FetchOTPResponse authenticateAndVerifyOTP(FetchOTPRequest verifyOTP)
        {
            FetchOTPResponse verifyOTPResponse = new FetchOTPResponse();
            logic = new TORNENO_LOGIC();
            string CustomerID = "0";
            // Shares the KYC OTP verifier with PreRegVerifyOTP, and the OTP is the first value
            // hashed in that chain.
            if (VerifySignatureForKYCOTPVerification(verifyOTP.signature, verifyOTP.dateStamp, verifyOTP.DeviceId, verifyOTP.serviceName, verifyOTP.Phone, verifyOTP.CompanyCode, verifyOTP.OTP))
            {
                DataTable table = logic.fetchVerifyOTP(verifyOTP);
                if (table != null && table.Rows.Count > 0)
                {
                    CustomerID = Convert.ToString(table.Rows[0]["CustomerID"]);
                    verifyOTPResponse.CustomerMail = ConvertDataTable<CustomerMail>(table);
                }
                if (CustomerID != "0")
                {
                    verifyOTPResponse.customerId = CustomerID;
                    verifyOTPResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP verified sucessfully");
                }
                else
                    verifyOTPResponse.ApiResponse = GetApiResponse(3, "FAILURE", "OTP is Failed");
                verifyOTPResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                verifyOTPResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143MUSR";
                objLog.serviceName = "authenticateAndVerifyOTP";
                objLog.reqValue = JsonConvert.SerializeObject(verifyOTP);
                objLog.resValue = JsonConvert.SerializeObject(verifyOTPResponse);
                objLog.deviceID = Convert.ToString(verifyOTP.DeviceId);
                objLog.userID = Convert.ToString(CustomerID);
                objLog.serviceStatus = JsonConvert.SerializeObject(verifyOTPResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return verifyOTPResponse;
        }

        /// <summary>
        /// Clears Passwrd before hashing, so clients sign with an empty password as the
        /// second-to-last field. authenticateAndActivateAccount and authenticateAndFetchDeviceId
        /// both call it.
        /// </summary>
        private bool VerifySignatureForFetchDeviceId(FetchActivateAccountRequest userData)
        {
            userData.Passwrd = "";
            if (Convert.ToBase64String(getActivateAccountSignatureKey(userData)).Trim().Equals(userData.signature.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The chain is cprno, dateStamp, Phone, DeviceId, serviceName, CompanyCode, Passwrd
        /// (always empty here), then "SignatureVersion4". Unlike pre-registration, this chain
        /// hashes the request's own CompanyCode rather than the fixed "100".
        /// </summary>
        private byte[] getActivateAccountSignatureKey(FetchActivateAccountRequest userData)
        {
            string key = "YOUR_SECRET_KEY";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kIDNo = HmacSHA256(userData.cprno, kSecret);
            byte[] datekIDNo = HmacSHA256(userData.dateStamp, kIDNo);
            byte[] kPhone = HmacSHA256(userData.Phone, datekIDNo);
            byte[] kdevice = HmacSHA256(userData.DeviceId, kPhone);
            byte[] kService = HmacSHA256(userData.serviceName, kdevice);
            byte[] kCompany = HmacSHA256(userData.CompanyCode, kService);
            byte[] Passwrd = HmacSHA256(userData.Passwrd, kCompany);
            byte[] kSigning = HmacSHA256("SignatureVersion4", Passwrd);
            return kSigning;
        }
        #endregion

    }
}
