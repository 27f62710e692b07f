/*
 * Turns each request for remittances, beneficiaries and their lookup lists, customer registration,
 * one-time passwords, contact, feedback and referral promotions into a call on TORNENO_LOGIC, and
 * wraps the result in a response object. Nearly every method follows the same path. It stores a
 * fresh TORNENO_LOGIC in the shared logic field, checks the request with a VerifySignature helper,
 * and calls the matching logic method. It then maps the outcome to an ApiResponse through
 * GetApiResponse, stamps latestDataFetchTime, and may record the request and response through MLog
 * and logic.writeLog. The numeric code given to GetApiResponse is 1 for success, 2 mostly for
 * authentication or generic failure, 3 for a refused or empty business result, and 4 for the
 * Kenyan mobile-length check and the promotion authentication failure. Because logic is assigned
 * before any signature check, the later writeLog call has an instance on every path.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using IXBENEX.MobBLL;

namespace IXBENEX.MobHelper
{
    public partial class MobHelperClass
    {

        /// <summary>
        /// AddRemittanceTransaction
        /// </summary>
        /// <returns></returns>
        internal AddTransactionResponse AddRemittance(AddTransactionRequest verifyData)
        {
            AddTransactionResponse objAddRemittanceRes = new AddTransactionResponse();
            // Every method in this class writes a new TORNENO_LOGIC into the shared logic field
            // before using it, so no method works with an instance left over from an earlier call.
            // The same instance serves both the business call and the writeLog call at the end.
            logic = new TORNENO_LOGIC();
            // The object built two lines up is discarded here. The caller receives whatever
            // logic.addRemittance returns, with only latestDataFetchTime and ApiResponse
            // overwritten below. No VerifySignature helper is called before this step in this
            // method.
            objAddRemittanceRes = logic.addRemittance(verifyData);
            // Success needs both a non-null TxnDetail and a TempResponseStatus of exactly "1"
            // (ordinal, case-sensitive string equality). A status such as "0", "2" or null, or a
            // missing TxnDetail, all fall to the failure branch with code 2.
            if (objAddRemittanceRes.TxnDetail != null && objAddRemittanceRes.TempResponseStatus == "1")
            {
                // Date drops the time of day, so this is the current UTC date at midnight,
                // formatted by ToString with the thread's current culture. A call at 17:45 UTC
                // yields that day followed by a zero time, for example 00:00:00 or 12:00:00 AM
                // depending on culture. Every call on the same UTC day produces the same value.
                objAddRemittanceRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objAddRemittanceRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Transaction added Succesfully");
            }
            else
            {
                objAddRemittanceRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objAddRemittanceRes.ApiResponse = GetApiResponse(2, "FAILURE", "Transaction failed");
            }
            // Unlike the other methods below, this method writes its log entry on every call,
            // without consulting the IsDeveloperLogRequired setting.
            MLog objLog = new MLog();
            objLog.tableName = "PBC147RM";
            objLog.serviceName = "AddRemittance";
            // Request and response are stored as complete JSON strings produced by Json.NET, so
            // the log row holds every serialized property of both objects.
            objLog.reqValue = JsonConvert.SerializeObject(verifyData);
            objLog.resValue = JsonConvert.SerializeObject(objAddRemittanceRes);
            objLog.deviceID = Convert.ToString(verifyData.DeviceId);
            // userID stays unset only when CustomerID is null. An empty CustomerID is still
            // copied, unlike the null-and-empty check in RemittanceStatusUpdate.
            if (verifyData.CustomerID != null)
            {
                objLog.userID = Convert.ToString(verifyData.CustomerID);
            }
            // serviceStatus holds only the serialized ApiResponse, so the outcome can be read
            // without parsing resValue.
            objLog.serviceStatus = JsonConvert.SerializeObject(objAddRemittanceRes.ApiResponse);
            // Every log entry written in this class sets reqFrom to the same value, "1".
            objLog.reqFrom = "1";
            logic.writeLog(objLog);
            return objAddRemittanceRes;
        }

        /// <summary>
        /// Changes a remittance's status once the request's signature is accepted, and returns the
        /// integer produced by logic.updateRemittanceStatus as text. Logging is optional and
        /// depends on configuration.
        /// </summary>
        internal TransactionStatusUpdateResponse RemittanceStatusUpdate(TransactionStatusUpdateRequest verifyData)
        {
            TransactionStatusUpdateResponse objTransStatusRes = new TransactionStatusUpdateResponse();
            logic = new TORNENO_LOGIC();
            // All nine values, from signature through txnRefNo, go to the verifier. Only a true
            // result lets the update run. Otherwise the response carries code 2, and
            // latestDataFetchTime is left unset.
            if (VerifySignatureForTransactionStatusUpdate(verifyData.signature, verifyData.dateStamp, verifyData.CompanyCode, verifyData.serviceName,
                verifyData.CustomerID, verifyData.DeviceId, verifyData.REMITTERID, verifyData.Status, verifyData.txnRefNo))
            {
                // Zero is the only failing value. Any other integer, including a negative one,
                // counts as success and is returned as transactionId, so a return of 1045 gives
                // transactionId "1045".
                int status = logic.updateRemittanceStatus(verifyData);
                if (status != 0)
                {
                    objTransStatusRes.transactionId = Convert.ToString(status);
                    objTransStatusRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    objTransStatusRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Transaction Status updated Succesully");
                }
                else
                {
                    objTransStatusRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    objTransStatusRes.ApiResponse = GetApiResponse(2, "FAILURE", "Transaction status updation failed");
                }
            }
            else
            {
                objTransStatusRes.ApiResponse = GetApiResponse(2, "FAILURE", "Signature verification failed");
            }

            // The setting is compared with == against "Y", an ordinal case-sensitive test. A value
            // of "y" or "Yes", or a missing key (AppSettings returns null), all skip the log.
            // Every later method except the product lookup uses the same gate.
            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC147RM";
                objLog.serviceName = "RemittanceStatusUpdate";
                objLog.reqValue = JsonConvert.SerializeObject(verifyData);
                objLog.resValue = JsonConvert.SerializeObject(objTransStatusRes);
                objLog.deviceID = Convert.ToString(verifyData.DeviceId);
                // userID is written only when CustomerID is neither null nor empty. Otherwise the
                // log row leaves it unset.
                if (verifyData.CustomerID != string.Empty && verifyData.CustomerID != null)
                {
                    objLog.userID = Convert.ToString(verifyData.CustomerID);
                }
                objLog.serviceStatus = JsonConvert.SerializeObject(objTransStatusRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return objTransStatusRes;
        }


        /// <summary>
        /// authenticate user and fetch product details
        /// </summary>
        /// <param name="reqBeneProduct"></param>
        /// <returns></returns>
        internal FetchProductResponse AuthenticateUserAndFetchProductDLL(FetchProductRequest reqBeneProduct)
        {
            // Returns product data for a request whose signature is accepted. Whatever
            // logic.fetchProduct returns, including null or an empty result, is reported with code
            // 1. This method writes no log entry.
            FetchProductResponse prodRes = new FetchProductResponse();
            logic = new TORNENO_LOGIC();

            if (VerifySignatureForProductData(reqBeneProduct))
            {
                prodRes.product = logic.fetchProduct(reqBeneProduct);
                prodRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                prodRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
            }
            else
            {
                // On authentication failure, product and latestDataFetchTime stay at their
                // defaults.
                prodRes.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            return prodRes;
        }


        /// <summary>
        /// authenticate user and fetch bank details
        /// </summary>
        internal FetchBeneficiaryBankResponse AuthenticateUserAndFetchBankDLL(FetchBankRequest objBank)
        {
            // Fetches banks for a country. The failure messages here and in the state and district
            // methods ask the user to choose another country, bank or state, so each list is
            // looked up from the choice made in the previous one.
            FetchBeneficiaryBankResponse bankRes = new FetchBeneficiaryBankResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureForBankData(objBank))
            {
                bankRes.beneBank = logic.FillBankByCou(objBank);
                // Only null counts as "nothing found" and returns code 3. A non-null list, even an
                // empty one, is reported as success with code 1. Code 3 keeps "no data" apart from
                // the code 2 authentication failure.
                if (bankRes.beneBank == null)
                {
                    bankRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    bankRes.ApiResponse = GetApiResponse(3, "FAILURE", "At present no bank in country.Please select other country");
                }
                else
                {
                    bankRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    bankRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch bank Details");
                }
            }
            else
            {
                bankRes.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC147RM";
                objLog.serviceName = "AuthenticateUserAndFetchBankDLL";
                objLog.reqValue = JsonConvert.SerializeObject(objBank);
                if (bankRes != null)
                {
                    objLog.resValue = JsonConvert.SerializeObject(bankRes);
                }
                objLog.deviceID = Convert.ToString(objBank.DeviceId);
                // userID is copied whenever the string form of customerID differs from the empty
                // string.
                if (Convert.ToString(objBank.customerID) != string.Empty)
                {
                    objLog.userID = Convert.ToString(objBank.customerID);
                }
                objLog.serviceStatus = JsonConvert.SerializeObject(bankRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }

            return bankRes;
        }

        /// <summary>
        /// Fetch beneficiary State
        /// </summary>
        internal FetchBeneStateResponse AuthenticateUserAndFetchStateDLL(FetchStateRequest objState)
        {
            // Second step of the lookup chain: fetches states for the chosen bank.
            FetchBeneStateResponse stateRes = new FetchBeneStateResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureForStateData(objState))
            {
                // Uses the same null rule as the bank lookup. A null list gives code 3 asking for
                // a different bank. Any other result gives code 1.
                stateRes.beneState = logic.FillStateByBank(objState);
                if (stateRes.beneState == null)
                {
                    stateRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    stateRes.ApiResponse = GetApiResponse(3, "FAILURE", "At present no state in bank.Please select other bank");
                }
                else
                {
                    stateRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    stateRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch state Details");
                }
            }
            else
            {
                stateRes.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC147RM";
                objLog.serviceName = "AuthenticateUserAndFetchStateDLL";
                objLog.reqValue = JsonConvert.SerializeObject(objState);
                if (stateRes != null)
                {
                    objLog.resValue = JsonConvert.SerializeObject(stateRes);
                }
                objLog.deviceID = Convert.ToString(objState.DeviceId);
                if (Convert.ToString(objState.customerID) != string.Empty)
                {
                    objLog.userID = Convert.ToString(objState.customerID);
                }
                objLog.serviceStatus = JsonConvert.SerializeObject(stateRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return stateRes;
        }

        /// <summary>
        /// Fetch beneficiary Dist
        /// </summary>
        internal FetchBeneDistrictResponse AuthenticateUserAndFetchDistDLL(FetchDistrictRequest objDist)
        {
            // Third step of the chain: fetches districts for the chosen state.
            FetchBeneDistrictResponse distRes = new FetchBeneDistrictResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureForDistData(objDist))
            {
                // A null result gives code 3 asking for another state. Any non-null list, empty or
                // not, is success.
                distRes.beneDistrict = logic.FillDistByState(objDist);
                if (distRes.beneDistrict == null)
                {
                    distRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    distRes.ApiResponse = GetApiResponse(3, "FAILURE", "At present no district in state.Please select other state");
                }
                else
                {
                    distRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    distRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch district Details");
                }
            }
            else
            {
                distRes.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC147RM";
                objLog.serviceName = "AuthenticateUserAndFetchDistDLL";
                objLog.reqValue = JsonConvert.SerializeObject(objDist);
                if (distRes != null)
                {
                    objLog.resValue = JsonConvert.SerializeObject(distRes);
                }
                objLog.deviceID = Convert.ToString(objDist.DeviceId);
                if (Convert.ToString(objDist.customerID) != string.Empty)
                {
                    objLog.userID = Convert.ToString(objDist.customerID);
                }
                objLog.serviceStatus = JsonConvert.SerializeObject(distRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return distRes;
        }

        /// <summary>
        /// Fetch beneficiary Branch
        /// </summary>
        internal FetchBranchResponse AuthenticateUserAndFetchBranchDLL(FetchBranchRequest objBranch)
        {
            // Looks up branch data for a request whose signature is accepted, logging under its
            // own service name.
            FetchBranchResponse branchRes = new FetchBranchResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureForBranchData(objBranch))
            {
                // A null branch gives code 3, with a message that sends the user back to the IFSC
                // code or branch name they entered. Any non-null result is success with code 1.
                branchRes.branch = logic.fetchBranch(objBranch);
                if (branchRes.branch == null)
                {
                    branchRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    branchRes.ApiResponse = GetApiResponse(3, "FAILURE", "Please enter correct IFSC code or Branch Name");
                }
                else
                {
                    branchRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    branchRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
                }
            }
            else
            {
                branchRes.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC147RM";
                objLog.serviceName = "AuthenticateUserAndFetchBranchDLL";
                objLog.reqValue = JsonConvert.SerializeObject(objBranch);
                if (branchRes != null)
                {
                    objLog.resValue = JsonConvert.SerializeObject(branchRes);
                }
                objLog.deviceID = Convert.ToString(objBranch.DeviceId);
                if (Convert.ToString(objBranch.customerID) != string.Empty)
                {
                    objLog.userID = Convert.ToString(objBranch.customerID);
                }
                objLog.serviceStatus = JsonConvert.SerializeObject(branchRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return branchRes;
        }


        /// <summary>
        /// Add Beneficiary
        /// </summary>
        internal AddBeneficiaryResponse AuthenticateUserAndAddBeneficiary(AddBeneficiaryRequest beneData)
        {
            // Adds a beneficiary once the signature is accepted, with an extra mobile-length rule
            // for Kenya. The response returned by logic.AddBeneficiaryDetails replaces the local
            // one, and its SucessFlag decides the ApiResponse.
            AddBeneficiaryResponse beneResponse = new AddBeneficiaryResponse();
            logic = new TORNENO_LOGIC();
            // Each of the six values passes through Convert.ToString, so the verifier always
            // receives strings for them.
            if (VerifySignatureForAddBeneData(Convert.ToString(beneData.signature), Convert.ToString(beneData.dateStamp),
                Convert.ToString(beneData.serviceName), Convert.ToString(beneData.CustomerID), Convert.ToString(beneData.CompanyCode), Convert.ToString(beneData.DeviceId)))
            {

                // Either the ISO currency code KES or the ISO country code KE triggers the length
                // rule. A beneficiary paid in KES in another destination country is therefore
                // checked too.
                if (beneData.BeneCurrency == "KES" || beneData.destinationCountry == "KE")
                {
                    // Length is counted in characters, with no digit check. A 12-character number
                    // passes. A 10-character value is rejected with code 4 before logic is ever
                    // called.
                    if (Convert.ToString(beneData.BeneMobileNo).Length == 12)
                    {
                        beneResponse = logic.AddBeneficiaryDetails(beneData);
                        // SucessFlag "0" means the insert failed and "3" means the beneficiary
                        // already exists; both give code 3. Every other flag value is reported as
                        // success with code 1.
                        if (Convert.ToString(beneResponse.SucessFlag).Equals("0"))
                        {
                            beneResponse.ApiResponse = GetApiResponse(3, "FAILURE", "Failed to add beneficiary. Please contact nearest branch.");
                        }
                        else if (Convert.ToString(beneResponse.SucessFlag).Equals("3"))
                        {
                            beneResponse.ApiResponse = GetApiResponse(3, "FAILURE", "Beneficiary already exist.");
                        }
                        else
                        {
                            beneResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Beneficiary Succesfully");
                        }
                        beneResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    }
                    else
                    {
                        // On this branch the response is the freshly constructed object, not one
                        // from logic, and latestDataFetchTime is not set.
                        beneResponse.ApiResponse = GetApiResponse(4, "MobileValidation", "Mobile Number must contain 12 characters");
                    }
                }
                else
                {
                    // Outside the Kenya rule, the same insert and the same SucessFlag mapping run
                    // without any mobile-length check.
                    beneResponse = logic.AddBeneficiaryDetails(beneData);
                    if (Convert.ToString(beneResponse.SucessFlag).Equals("0"))
                    {
                        beneResponse.ApiResponse = GetApiResponse(3, "FAILURE", "Failed to add beneficiary. Please contact nearest branch.");
                    }
                    else if (Convert.ToString(beneResponse.SucessFlag).Equals("3"))
                    {
                        beneResponse.ApiResponse = GetApiResponse(3, "FAILURE", "Beneficiary already exist.");
                    }
                    else
                    {
                        beneResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Beneficiary Succesfully");
                    }
                    beneResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                }
            }
            else
            {
                beneResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            // This log uses a different tableName from the remittance methods. tableName is just a
            // string handed to writeLog.
            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143BENE";
                objLog.serviceName = "AuthenticateUserAndAddBeneficiary";
                objLog.reqValue = JsonConvert.SerializeObject(beneData);
                objLog.resValue = JsonConvert.SerializeObject(beneResponse);
                objLog.deviceID = Convert.ToString(beneData.DeviceId);
                if (Convert.ToString(beneData.CustomerID) != string.Empty)
                {
                    objLog.userID = Convert.ToString(beneData.CustomerID);
                }
                objLog.serviceStatus = JsonConvert.SerializeObject(beneResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return beneResponse;
        }


        /// <summary>
        /// Add New Customer
        /// </summary>
        /// <param name="customerData"></param>
        /// <returns></returns>
        internal AddCustomerResponse AddNewCustomer(AddCustomerRequest customerData)
        {
            // Registers a customer. Success is reported only when the returned rows mark the
            // record as new, and the rows are also converted into CustomerFirstMail objects for
            // the caller.
            AddCustomerResponse customerResponse = new AddCustomerResponse();
            List<CustomerFirstMail> _customerMail = new List<CustomerFirstMail>();

            logic = new TORNENO_LOGIC();
            // Nine values go to the verifier: six after Convert.ToString, and nationality, ID
            // number and first name as they stand.
            if (VerifySignatureForAddCustomerData(Convert.ToString(customerData.signature), Convert.ToString(customerData.dateStamp),
                                                Convert.ToString(customerData.serviceName), Convert.ToString(customerData.CustomerMobileNo),Convert.ToString(customerData.CompanyCode),
                                                Convert.ToString(customerData.DeviceId), customerData.CustomerNationality, customerData.CustomerIDNo,
                                                customerData.CustomerFirstName))
            {
                System.Data.DataTable table = logic.AddCustomerDetails(customerData);
                string sucessFlag = string.Empty;
                string source = string.Empty;
                string existCheck = string.Empty;
                // A null or empty table leaves existCheck empty, which fails the "2" test below.
                // Such a result is therefore reported with the same code 3 message as an existing
                // record.
                if (table != null)
                {
                    if (table.Rows.Count > 0)
                    {
                        // The loop overwrites its variables on every row, so when several rows
                        // come back, the last row's custID and existCheck decide the outcome.
                        foreach (DataRow Row in table.Rows)
                        {
                            sucessFlag = Convert.ToString(Row["custID"].ToString());
                            existCheck = Convert.ToString(Row["existCheck"].ToString());
                            source = Convert.ToString(Row["Sources"].ToString());

                        }
                        _customerMail = new List<CustomerFirstMail>();

                        // The whole table, not just the last row, is converted, so CustomerMail
                        // holds one entry per returned row.
                        _customerMail = ConvertDataTable<CustomerFirstMail>(table);
                        customerResponse.CustomerMail = _customerMail;
                    }
                }
                // existCheck "2" is the only success value, and custID from the same row becomes
                // SucessFlag. Any other value, such as "1", sets SucessFlag to "0".
                if (Convert.ToString(existCheck).Equals("2"))
                {
                    customerResponse.SucessFlag = sucessFlag;
                    customerResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");

                }
                else
                {
                    customerResponse.SucessFlag = "0";
                    customerResponse.ApiResponse = GetApiResponse(3, "FAILURE", "Record are already exists");
                }
                customerResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                customerResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
                // SucessFlag is "0" on authentication failure too. A caller reading only
                // SucessFlag cannot tell this case from a duplicate; the ApiResponse code (2
                // versus 3) can.
                customerResponse.SucessFlag = "0";
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143REM";
                objLog.serviceName = "AddNewCustomer";
                objLog.reqValue = JsonConvert.SerializeObject(customerData);
                objLog.resValue = JsonConvert.SerializeObject(customerResponse);
                objLog.deviceID = Convert.ToString(customerData.DeviceId);
                // userID is written as an empty string rather than taken from the request.
                objLog.userID = string.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(customerResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return customerResponse;
        }



        //For VerifyNewCustomerOTP
        internal FetchCustOTPResponse VerifyNewCustomerOTP(FetchVerfiyCustOTPRequest custOTPData, string IP, string model)
        {
            // Checks a registration OTP and passes the caller's IP and model straight through to
            // logic.verifyCustOTP. The Status column of the returned rows decides the outcome.
            FetchCustOTPResponse customerOTPResponse = new FetchCustOTPResponse();
            List<CustomerRegMail> _customerMail = new List<CustomerRegMail>();
            string sucessFlag = string.Empty;

            logic = new TORNENO_LOGIC();
            // The verifier receives signature, dateStamp, serviceName, CompanyCode and OTP.
            // CustomerID is used in the call below but is not among these values.
            if (VerifySignatureForCustOTP(Convert.ToString(custOTPData.signature), Convert.ToString(custOTPData.dateStamp),
                                                Convert.ToString(custOTPData.serviceName), Convert.ToString(custOTPData.CompanyCode),
                                                Convert.ToString(custOTPData.OTP)))
            {
                // Convert.ToInt32 turns null into 0 and throws on non-numeric or out-of-range
                // text. Conversion also drops leading zeros, so an OTP of "004512" reaches logic
                // as 4512.
                DataTable table =logic.verifyCustOTP(Convert.ToInt32(custOTPData.CustomerID), Convert.ToInt32(custOTPData.CompanyCode), Convert.ToInt32(custOTPData.OTP), IP, model); 
                if (table != null)
                {
                    if (table.Rows.Count > 0)
                    {
                         
                        // As in AddNewCustomer, the last row's Status wins when several rows
                        // return.
                        foreach (DataRow Row in table.Rows)
                        {
                            sucessFlag = Convert.ToString(Row["Status"].ToString());

                        }
                        _customerMail = new List<CustomerRegMail>();

                        _customerMail = ConvertDataTable<CustomerRegMail>(table);
                        customerOTPResponse.CustomerMail = _customerMail;
                    }
                }
                // Both "0" and an empty Status fail with code 3. The empty case also covers a null
                // or row-less table, because sucessFlag starts empty.
                if (Convert.ToString(sucessFlag) == "0" || sucessFlag == string.Empty)
                {
                    customerOTPResponse.ApiResponse = GetApiResponse(3, "FAILURE", "OTP is Failed");


                }
                else
                {
                    customerOTPResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP verified sucessfully");
                }
                customerOTPResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                customerOTPResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143REM";
                objLog.serviceName = "VerifyNewCustomerOTP";
                objLog.reqValue = JsonConvert.SerializeObject(custOTPData);
                objLog.resValue = JsonConvert.SerializeObject(customerOTPResponse);
                // In this method, the log's deviceID field receives CustomerID.
                objLog.deviceID = Convert.ToString(custOTPData.CustomerID);
                objLog.userID = string.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(customerOTPResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return customerOTPResponse;
        }


        //For Resending CustomerRegResendOTP
        internal FetchRegResendOTPResponse authenticateAndCustRegResendOTP(FetchRegResendOTPRequest resendOTP)
        {
            // Resends a registration OTP. Success means some row supplied a CustomerID other than
            // "0".
            logic = new TORNENO_LOGIC();
            FetchRegResendOTPResponse custResendOTPResponse = new FetchRegResendOTPResponse();
            List<CustomerRegResendMail> _customerMail = new List<CustomerRegResendMail>();
            // "0" marks "no customer found". It survives a null or empty table and leads to the
            // failure branch.
            string CustomerID = "0";
            if (VerifySignatureForCustResendOTP(Convert.ToString(resendOTP.signature), Convert.ToString(resendOTP.dateStamp),
                                                Convert.ToString(resendOTP.serviceName), Convert.ToString(resendOTP.CompanyCode),
                                                resendOTP.CustomerID))
            {
                DataTable table = logic.fetchCustResendOTP(resendOTP);
                if (table != null)
                {
                    if (table.Rows.Count > 0)
                    {
                       
                        // If several rows come back, the last row's CustomerID is the one kept.
                        foreach (DataRow Row in table.Rows)
                        {
                            CustomerID = Convert.ToString(Row["CustomerID"].ToString());

                        }
                        _customerMail = new List<CustomerRegResendMail>();

                        _customerMail = ConvertDataTable<CustomerRegResendMail>(table);
                        custResendOTPResponse.CustomerMail = _customerMail;
                    }
                }
                if (CustomerID != "0")
                {
                    custResendOTPResponse.customerId = Convert.ToString(CustomerID);
                    custResendOTPResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    custResendOTPResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Resent OTP is sucessfully");
                }
                else
                {
                    custResendOTPResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    // A failed resend uses code 2, the same code as an authentication failure.
                    // Only the message tells the two apart.
                    custResendOTPResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Resent OTP is failed");
                }
            }
            else
            {
                custResendOTPResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143OLNUSR";
                objLog.serviceName = "authenticateAndCustRegResendOTP";
                objLog.reqValue = JsonConvert.SerializeObject(resendOTP);
                if (custResendOTPResponse != null)
                {
                    objLog.resValue = JsonConvert.SerializeObject(custResendOTPResponse);
                }
                // As in VerifyNewCustomerOTP, deviceID in the log holds CustomerID, and userID is
                // empty.
                objLog.deviceID = Convert.ToString(resendOTP.CustomerID);
                objLog.userID = string.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(custResendOTPResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return custResendOTPResponse;
        }


        //For Resending Beneficiary OTP
        internal FetchResendOTPResponse authenticateAndResendOTPwithBENE(FetchResendOTPBeneRequest resendOTP)
        {
            // Resends a beneficiary OTP. Unlike the registration version, it reads only the first
            // returned row.
            logic = new TORNENO_LOGIC();
            FetchResendOTPResponse beneResendOTPResponse = new FetchResendOTPResponse();
            string CustomerID = "0";
            // Five values go to the verifier. CustomerID is not among them, though it is written
            // to the log below.
            if (VerifySignatureResendOTPBENE(resendOTP.signature, resendOTP.dateStamp, resendOTP.DeviceId, resendOTP.serviceName, resendOTP.CompanyCode))
            {
                DataTable table = logic.fetchResendOTPBENE(resendOTP);
                // The null test and the row-count test are combined here. When rows exist, the
                // first row's CustomerID is taken, and the whole table becomes CustomerMail.
                if (table != null && table.Rows.Count > 0)
                {
                    CustomerID = Convert.ToString(table.Rows[0]["CustomerID"]);
                    beneResendOTPResponse.CustomerMail = ConvertDataTable<CustomerMail>(table);
                }
                if (CustomerID != "0")
                {
                    beneResendOTPResponse.customerId = CustomerID;
                    beneResendOTPResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Resent OTP is sucessfully");
                }
                else
                {
                    beneResendOTPResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Resent OTP is failed");
                }
                // After a passed signature check, latestDataFetchTime is set for both success and
                // failure.
                beneResendOTPResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                beneResendOTPResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143BENE";
                objLog.serviceName = "authenticateAndResendOTPwithBENE";
                objLog.reqValue = JsonConvert.SerializeObject(resendOTP);
                objLog.resValue = JsonConvert.SerializeObject(beneResendOTPResponse);
                objLog.deviceID = Convert.ToString(resendOTP.DeviceId);
                // userID is copied from the request without checking for null or empty.
                objLog.userID = Convert.ToString(resendOTP.CustomerID);
                objLog.serviceStatus = JsonConvert.SerializeObject(beneResendOTPResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return beneResendOTPResponse;
        }


        //For Verifying Beneficiary OTP
        internal FetchOTPResponse authenticateAndVerifyBENEOTP(FetchVerfiyOTPBeneRequest verifyOTP)
        {
            // Verifies a beneficiary OTP for a given customer and beneficiary. A CustomerID other
            // than "0" in the first returned row means success.
            logic = new TORNENO_LOGIC();
            FetchOTPResponse beneOTPResponse = new FetchOTPResponse();
            string CustomerID = "0";
            // Eight values are checked, including OTP, BeneficiaryID and CustomerID.
            if (VerifySignatureVerifyOTPBENE(verifyOTP.signature, verifyOTP.dateStamp, verifyOTP.DeviceId, verifyOTP.serviceName, verifyOTP.CompanyCode,
                                                verifyOTP.OTP, verifyOTP.BeneficiaryID, verifyOTP.CustomerID))
            {
                // All four conversions follow the Convert.ToInt32 rules described in
                // VerifyNewCustomerOTP. For example, a BeneficiaryID of 3000000000 throws an
                // OverflowException before logic is called.
                DataTable table = logic.VerifyBeneOTP(Convert.ToInt32(verifyOTP.CustomerID), Convert.ToInt32(verifyOTP.BeneficiaryID), Convert.ToInt32(verifyOTP.CompanyCode), Convert.ToInt32(verifyOTP.OTP));
                if (table != null && table.Rows.Count > 0)
                {
                    CustomerID = Convert.ToString(table.Rows[0]["CustomerID"]);
                    beneOTPResponse.CustomerMail = ConvertDataTable<CustomerMail>(table);
                }
                if (CustomerID != "0")
                {
                    beneOTPResponse.customerId = CustomerID;
                    beneOTPResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP verified sucessfully");
                }
                else
                {
                    // A failed verification here is code 3, while a failed resend is code 2.
                    beneOTPResponse.ApiResponse = GetApiResponse(3, "FAILURE", "OTP is Failed");
                }
                beneOTPResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                beneOTPResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143BENE";
                objLog.serviceName = "authenticateAndVerifyBENEOTP";
                objLog.reqValue = JsonConvert.SerializeObject(verifyOTP);
                objLog.resValue = JsonConvert.SerializeObject(beneOTPResponse);
                objLog.deviceID = Convert.ToString(verifyOTP.DeviceId);
                objLog.userID = Convert.ToString(verifyOTP.CustomerID);
                objLog.serviceStatus = JsonConvert.SerializeObject(beneOTPResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return beneOTPResponse;
        }


        //For Resending Transaction OTP
        internal FetchResendOTPTXNResponse authenticateAndResendOTPwithTXN(FetchResendOTPTxnRequest resendOTP)
        {
            // Resends a transaction OTP keyed by txnRefNo. The first row's txnId replaces the "0"
            // marker.
            logic = new TORNENO_LOGIC();
            FetchResendOTPTXNResponse txnResendOTPResponse = new FetchResendOTPTXNResponse();
            string TxnID = "0";
            // Six values go to the verifier, with txnRefNo last.
            if (VerifySignatureResendOTPTXN(resendOTP.signature, resendOTP.dateStamp, resendOTP.DeviceId, resendOTP.serviceName, resendOTP.CompanyCode, resendOTP.txnRefNo))
            {
                DataTable table = logic.fetchResendOTPTXN(resendOTP);
                if (table != null && table.Rows.Count > 0)
                {
                    // txnId is read through Convert.ToString, and only the exact text "0" counts
                    // as failure below.
                    TxnID = Convert.ToString(table.Rows[0]["txnId"]);
                    txnResendOTPResponse.CustomerMail = ConvertDataTable<CustomerTXNMail>(table);
                }
                if (TxnID != "0")
                {
                    txnResendOTPResponse.txnId = TxnID;
                    txnResendOTPResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Resent OTP is sucessfully");
                }
                else
                {
                    txnResendOTPResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Resent OTP is failed");
                }
                txnResendOTPResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                txnResendOTPResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC147RM";
                objLog.serviceName = "authenticateAndResendOTPwithTXN";
                objLog.reqValue = JsonConvert.SerializeObject(resendOTP);
                objLog.resValue = JsonConvert.SerializeObject(txnResendOTPResponse);
                objLog.deviceID = Convert.ToString(resendOTP.DeviceId);
                // userID is always empty for this service's log entry.
                objLog.userID = string.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(txnResendOTPResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return txnResendOTPResponse;
        }


        //For Verifying Transaction OTP
        internal FetchOTPResponse authenticateAndVerifyOTPTXN(FetchVerfiyOTPTXNRequest verifyOTP)
        {
            // Verifies a transaction OTP. A CustomerID other than "0" in the first returned row
            // means success, as on the beneficiary path.
            logic = new TORNENO_LOGIC();
            FetchOTPResponse txnOTPResponse = new FetchOTPResponse();
            string CustomerID = "0";
            // This reuses VerifySignatureVerifyOTPBENE, passing TXNRefNO where the beneficiary
            // method passes BeneficiaryID, so both requests go through the same helper with the
            // same argument order.
            if (VerifySignatureVerifyOTPBENE(verifyOTP.signature, verifyOTP.dateStamp, verifyOTP.DeviceId, verifyOTP.serviceName, verifyOTP.CompanyCode,
                                                verifyOTP.OTP, verifyOTP.TXNRefNO, verifyOTP.CustomerID))
            {
                // TXNRefNO becomes an Int64 while the other values become Int32. A reference of
                // 5000000000 is accepted here, although it would overflow Int32.
                DataTable table = logic.VerifyOTPTXN(Convert.ToInt32(verifyOTP.CustomerID), Convert.ToInt64(verifyOTP.TXNRefNO), Convert.ToInt32(verifyOTP.CompanyCode), Convert.ToInt32(verifyOTP.OTP));
                if (table != null && table.Rows.Count > 0)
                {
                    CustomerID = Convert.ToString(table.Rows[0]["CustomerID"]);
                    txnOTPResponse.CustomerMail = ConvertDataTable<CustomerMail>(table);
                }
                // Success is judged by CustomerID. The transaction reference is not copied into
                // the response.
                if (CustomerID != "0")
                {
                    txnOTPResponse.customerId = CustomerID;
                    txnOTPResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP verified sucessfully");
                }
                else
                {
                    txnOTPResponse.ApiResponse = GetApiResponse(3, "FAILURE", "OTP is Failed");
                }
                txnOTPResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                txnOTPResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC147RM";
                objLog.serviceName = "authenticateAndVerifyOTPTXN";
                objLog.reqValue = JsonConvert.SerializeObject(verifyOTP);
                objLog.resValue = JsonConvert.SerializeObject(txnOTPResponse);
                objLog.deviceID = Convert.ToString(verifyOTP.DeviceId);
                objLog.userID = Convert.ToString(verifyOTP.CustomerID);
                objLog.serviceStatus = JsonConvert.SerializeObject(txnOTPResponse.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return txnOTPResponse;
        }


        /// <summary>
        /// ADD Contact Us
        /// </summary>
        /// <returns></returns>
        internal AddContactUsResponse AddContactUs(AddContactUsRequest customerData)
        {
            // Stores a contact-us message once the signature is accepted.
            AddContactUsResponse contactusRes = new AddContactUsResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureForAddContactUs(Convert.ToString(customerData.signature), Convert.ToString(customerData.dateStamp),
                Convert.ToString(customerData.serviceName), Convert.ToString(customerData.mobile), Convert.ToString(customerData.companyCode),
                Convert.ToString(customerData.deviceId)))
            {
                // The whole response is replaced by the object from logic.AddContactUs. A non-null
                // flag on it means success, whatever its value.
                contactusRes = logic.AddContactUs(customerData);

                if (contactusRes.flag != null)
                {
                    contactusRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    contactusRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert contact us Succesfully");
                }
                else
                {
                    // On this failure, latestDataFetchTime is left unset.
                    contactusRes.ApiResponse = GetApiResponse(2, "FAILURE", "Error Occured");
                }
            }
            else
            {
                contactusRes.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143REM";
                objLog.serviceName = "AddContactUs";
                objLog.reqValue = JsonConvert.SerializeObject(customerData);
                objLog.resValue = JsonConvert.SerializeObject(contactusRes);
                objLog.deviceID = Convert.ToString(customerData.deviceId);
                objLog.userID = string.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(contactusRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return contactusRes;
        }

        /// <summary>
        /// ADD Feed Back
        /// </summary>
        /// <returns></returns>
        internal AddFeedbackResponse AddFeedback(AddFeedbackRequest customerData)
        {
            // Stores feedback. Only flag comes from logic; the rest of the response is built here.
            AddFeedbackResponse feedbackRes = new AddFeedbackResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureForAddFeedback(Convert.ToString(customerData.signature), Convert.ToString(customerData.dateStamp),
                Convert.ToString(customerData.serviceName), Convert.ToString(customerData.mobile), Convert.ToString(customerData.companyCode),
                Convert.ToString(customerData.deviceId)))
            {
                feedbackRes.flag = logic.AddFeedback(customerData);

                // Any non-null flag counts as success with code 1, and null gives code 2.
                if (feedbackRes.flag != null)
                {
                    feedbackRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    feedbackRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert contact us Succesfully");
                }
                else
                {
                    feedbackRes.ApiResponse = GetApiResponse(2, "FAILURE", "Error Occured");
                }
            }
            else
            {
                feedbackRes.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC143REM";
                objLog.serviceName = "AddFeedback";
                objLog.reqValue = JsonConvert.SerializeObject(customerData);
                objLog.resValue = JsonConvert.SerializeObject(feedbackRes);
                objLog.deviceID = Convert.ToString(customerData.deviceId);
                objLog.userID = string.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(feedbackRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return feedbackRes;
        }

        /// <summary>
        /// ADD Add Promotion
        /// </summary>
        /// <returns></returns>
        internal AddPromotionResponse AddPromotion(AddPromotionRequest customerData)
        {
            // Records a referral promotion. The string flag from logic.AddPromotion selects one of
            // three outcomes.
            AddPromotionResponse promotionRes = new AddPromotionResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureForAddPromotion(Convert.ToString(customerData.signature), Convert.ToString(customerData.dateStamp),
                Convert.ToString(customerData.serviceName), Convert.ToString(customerData.mobile), Convert.ToString(customerData.companyCode),
                Convert.ToString(customerData.deviceId)))
            {
                promotionRes.flag = logic.AddPromotion(customerData);

                // "1" gives code 1 (inserted), "2" gives code 2 (already referred) and "3" gives
                // code 3 (already a customer). All three carry status "SUCCESS", so the code, not
                // the status text, separates them. Any other flag leaves ApiResponse unassigned by
                // this method.
                if (promotionRes.flag == "1")
                {
                   
                    promotionRes.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert promotion Succesfully");
                }
                else if (promotionRes.flag == "2")
                {
                    promotionRes.ApiResponse = GetApiResponse(2, "SUCCESS", "Mobile already referred");
                }
                else if (promotionRes.flag == "3")
                {
                    promotionRes.ApiResponse = GetApiResponse(3, "SUCCESS", " Mobile already as Customer");
                }
                // latestDataFetchTime is set after every accepted signature, whatever the flag.
                promotionRes.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                // Authentication failure uses code 4 here, because codes 2 and 3 already carry
                // flag outcomes.
                promotionRes.ApiResponse = GetApiResponse(4, "FAILURE", "Authentication is failed");
            }
            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC480PROMCUST";
                objLog.serviceName = "AddPromotion";
                objLog.reqValue = JsonConvert.SerializeObject(customerData);
                objLog.resValue = JsonConvert.SerializeObject(promotionRes);
                objLog.deviceID = Convert.ToString(customerData.deviceId);
                objLog.userID = string.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(promotionRes.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return promotionRes;
        }

        /// <summary>
        /// Exist Referal Friend List
        /// </summary>
        /// <returns></returns>
        internal FetchReferalPromoResponse ExistReferalFriendList(CheckPromotionRequest customerData)
        {
            // Returns the referral friend list for a customer once the signature is accepted.
            FetchReferalPromoResponse promoData = new FetchReferalPromoResponse();
            logic = new TORNENO_LOGIC();
            if (VerifySignatureForPromotionCheck(Convert.ToString(customerData.signature), Convert.ToString(customerData.dateStamp),
                                                Convert.ToString(customerData.serviceName), customerData.customerID, Convert.ToString(customerData.companyCode),
                                                Convert.ToString(customerData.deviceId)))
            {
                // The list from logic is stored as is. No null or empty check follows, so any
                // result is reported with code 1.
                promoData.ReferalPromoCustList = logic.ExistReferalFriendList(customerData);

                promoData.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                promoData.ApiResponse = GetApiResponse(1, "SUCCESS", "Check exist friend list Succesfully");
            }
            else
            {
                promoData.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsDeveloperLogRequired"] == "Y")
            {
                MLog objLog = new MLog();
                objLog.tableName = "PBC480PROMCUST";
                objLog.serviceName = "ExistReferalFriendList";
                objLog.reqValue = JsonConvert.SerializeObject(customerData);
                objLog.resValue = JsonConvert.SerializeObject(promoData);
                objLog.deviceID = Convert.ToString(customerData.deviceId);
                // userID is logged as empty even though the request carries customerID.
                objLog.userID = string.Empty;
                objLog.serviceStatus = JsonConvert.SerializeObject(promoData.ApiResponse);
                objLog.reqFrom = "1";
                logic.writeLog(objLog);
            }
            return promoData;
        }


    }
}
