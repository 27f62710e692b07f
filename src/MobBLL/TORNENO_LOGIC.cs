/*
 * Wraps calls on a mobile data layer (objDAL) and maps what they return into response models.
 * Single-row answers go through FirstRow, lists through ToList, and multi-result DataSets are read
 * by table position through Table. Missing data comes back as null rather than as an exception or
 * an empty list. Some methods replace null with a default: a fresh response object, "0", or an
 * empty string. Several methods read one table twice, once as a header row and once as a list;
 * others fill and return a response object supplied by the caller. Many calls hand the DAL's
 * DataTable or DataSet back unmapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using IXBENEX.MobDAL;
using IXBENEX.MobHelper;

namespace IXBENEX.MobBLL
{
    /// <summary>
    /// Mobile business logic: calls Mobile_TORNENO_DAL and turns its rows into the models MobHelperClass uses
    /// (rows to models by column name = property name).
    /// </summary>
    public class TORNENO_LOGIC
    {
        /// <summary>
        /// A single DAL instance is created per logic object and shared by every method here. No
        /// other state is kept between calls, so the methods have no required order.
        /// </summary>
        Mobile_TORNENO_DAL objDAL = new Mobile_TORNENO_DAL();

        /// <summary>
        /// Gives null, not an empty list, for a null table or one with no rows, so the converter
        /// only ever sees at least one row. Callers must test lists for null: an empty sponsor
        /// table makes GetsponsorList return null.
        /// </summary>
        private static List<T> ToList<T>(DataTable dt)
        {
            return (dt != null && dt.Rows.Count > 0) ? MobHelperClass.ConvertDataTable<T>(dt) : null;
        }

        /// <summary>
        /// Converts the whole table and keeps only the first model. A 5-row table is mapped in full
        /// and rows 1 to 4 are discarded. The result is null whenever ToList gives null.
        /// </summary>
        private static T FirstRow<T>(DataTable dt) where T : class
        {
            List<T> list = ToList<T>(dt);
            return list == null ? null : list[0];
        }

        /// <summary>
        /// Result sets are chosen by position, and an index at or past Tables.Count gives null
        /// instead of an indexer exception. For example, a DataSet with 3 tables asked for index 5
        /// gives null, which ToList then turns into a null list.
        /// </summary>
        private static DataTable Table(DataSet ds, int index)
        {
            return (ds != null && ds.Tables.Count > index) ? ds.Tables[index] : null;
        }

        public void writeLog(MLog logs)
        {
            // The log is passed straight to the DAL and nothing comes back.
            objDAL.writeLog(logs);
        }

        #region App start and reference data

        public FetchTermCondResponse FetchTermCondition(FetchTermCondRequest objReq)
        {
            // Null when the DAL returns no rows.
            return FirstRow<FetchTermCondResponse>(objDAL.FetchTermCondition(objReq.CompanyCode, objReq.type));
        }

        public BuildVer fetchBuildVersion(FetchBuildVerRequest ver)
        {
            // Six request fields are passed positionally. A missing row gives null.
            return FirstRow<BuildVer>(objDAL.fetchBuildVersion(ver.companyCode, ver.buildVer, ver.platformVer, ver.deviceId, ver.mobileModel, ver.mobileVer));
        }

        public List<Sponsorlist> GetsponsorList(SpnosorRequest req)
        {
            return ToList<Sponsorlist>(objDAL.SpnosorListData(req.CompanyCode, req.Type, req.SponsorName));
        }

        public FetchContactusResponse FetchContact(FetchContactusResponse objContactRes)
        {
            // Fills the caller's object instead of a new one. When no row comes back, conatctus is
            // set to null, overwriting any value the caller had put there.
            FetchContactusResponse row = FirstRow<FetchContactusResponse>(objDAL.getContactUS());
            objContactRes.conatctus = row == null ? null : row.conatctus;
            return objContactRes;
        }

        public FetchRegistrationResponse fetchRegistrationInputDetails(FetchRegistrationResponse objReg)
        {
            // The ten result sets are taken by position 0 to 9, so their order in the DAL output
            // must match these assignments. A missing trailing set leaves its list null.
            DataSet ds = objDAL.fetchRegistrationInputDetails();
            objReg.Nationality = ToList<Nationality>(Table(ds, 0));
            objReg.IDType = ToList<IDType>(Table(ds, 1));
            objReg.SOI = ToList<SOIList>(Table(ds, 2));
            objReg.Profession = ToList<ProfessionList>(Table(ds, 3));
            objReg.AnnualIncome = ToList<AnnualIncomeList>(Table(ds, 4));
            objReg.Sponsor = ToList<SponsorList>(Table(ds, 5));
            objReg.SubSponsor = ToList<SubSponsorList>(Table(ds, 6));
            objReg.CountryOfIssue = ToList<CountryOfIssueList>(Table(ds, 7));
            objReg.Purpose = ToList<POT>(Table(ds, 8));
            objReg.Relation = ToList<RELATION>(Table(ds, 9));
            // Languages come from a separate DAL call, not from the DataSet above, so this list is
            // filled even when ds is null.
            objReg.Language = ToList<Lang>(objDAL.LanguageDLL());
            return objReg;
        }

        public FetchMobBranchResponse FetchMobileBranch(FetchMobBranchRequest regData)
        {
            FetchMobBranchResponse objBranch = new FetchMobBranchResponse();
            // Only the first result set is mapped. Any later sets in the DataSet are ignored.
            objBranch.MobBranch = ToList<BranchLocator>(Table(objDAL.FetchMobileBranch(regData.CompanyCode), 0));
            return objBranch;
        }

        public DataTable FetchUBLBranchList(FetchUBLBranchNameRequest FetchUBLBranchListData)
        {
            return objDAL.FetchUBLBranchList(FetchUBLBranchListData);
        }

        public FetchParameterResponse FetchParameter(FetchParameterRequest FetchParameterData, FetchParameterResponse resp)
        {
            // Fills and returns the caller's resp from five result sets taken by position 0 to 4.
            // Absent sets leave the matching property null.
            DataSet ds = objDAL.FetchParameter(FetchParameterData);
            resp.BankBranchEdit = ToList<BankBranchEdit>(Table(ds, 0));
            resp.PersonalDetails = ToList<PersonalDetails>(Table(ds, 1));
            resp.IDDetails = ToList<IDDetails>(Table(ds, 2));
            resp.PersonalAccountDetails = ToList<PersonalAccountDetails>(Table(ds, 3));
            resp.AccType = ToList<ACCTYPE>(Table(ds, 4));
            return resp;
        }

        public List<Product> fetchProduct(FetchProductRequest reqBeneProduct)
        {
            return ToList<Product>(objDAL.GetProductByCurr(reqBeneProduct));
        }

        public List<BENEBANK> FillBankByCou(FetchBankRequest objBank)
        {
            return ToList<BENEBANK>(objDAL.FillBankByCou(objBank));
        }

        public List<BeneBankState> FillStateByBank(FetchStateRequest objState)
        {
            return ToList<BeneBankState>(objDAL.FillState(objState));
        }

        public List<BeneBankDistrict> FillDistByState(FetchDistrictRequest objDist)
        {
            return ToList<BeneBankDistrict>(objDAL.FillDistrict(objDist));
        }

        public List<Branch> fetchBranch(FetchBranchRequest objBranch)
        {
            return ToList<Branch>(objDAL.GetBenBranchByBnk(objBranch));
        }

        public List<TransferMode> FetchTransferMode(FetchTransferModeRequest objTransferModeRequest)
        {
            return ToList<TransferMode>(objDAL.FetchTransferMode(objTransferModeRequest));
        }

        public List<EZRBranch> FetchEZRBranchListByBank(FetchEZREZRBranchRequest objEZRBranch)
        {
            return ToList<EZRBranch>(objDAL.FetchEZRBranchListByBank(objEZRBranch));
        }

        #endregion

        #region Onboarding and KYC

        public bool CheckKYCIPAddress(FetchPreRegistrationRequest PreRegistrationData)
        {
            DataTable dt = objDAL.CheckKYCIpAddress(PreRegistrationData);
            // True as soon as the check returns at least one row. A null or empty table gives
            // false, which the other IP checks below follow as well.
            return dt != null && dt.Rows.Count > 0;
        }

        public FetchPreRegistrationResponse PreRegistration(FetchPreRegistrationRequest PreRegistrationData)
        {
            DataTable dt = objDAL.FetchPreRegistration(PreRegistrationData);
            // The same table is read twice. Its first row fills the response fields, and all its
            // rows become CustomerMail. With 3 rows the response takes row 0's values and
            // CustomerMail holds 3 items. With no rows a blank response comes back and
            // CustomerMail is null.
            FetchPreRegistrationResponse res = FirstRow<FetchPreRegistrationResponse>(dt) ?? new FetchPreRegistrationResponse();
            res.CustomerMail = ToList<CustomerMail>(dt);
            return res;
        }

        public PreRegistrationOTPResponse PreRegVerifyOTP(PreRegistrationOTPRequest PreRegVerify)
        {
            DataSet ds = objDAL.PreRegistrationOTPVerifyOTP(PreRegVerify);
            // The header comes from table 0 and the mail list from table 1. Either may be absent,
            // which gives a blank response or a null list without any error.
            PreRegistrationOTPResponse res = FirstRow<PreRegistrationOTPResponse>(Table(ds, 0)) ?? new PreRegistrationOTPResponse();
            res.CustomerMail = ToList<CustomerMail>(Table(ds, 1));
            return res;
        }

        public string NewCustomerRegistration(NewCustomerRegRequest CustomerRegistration)
        {
            NewCustomerRegResponse row = FirstRow<NewCustomerRegResponse>(objDAL.InsertCustomerRegistration(CustomerRegistration));
            // "0" stands for no row. Otherwise the id is returned as the DAL row gives it.
            return row == null ? "0" : row.customerPreRegID;
        }

        public VideoUploadResponse VideoUpload(VideoUploadRequest VideoUploadData)
        {
            // The three upload methods return null when the DAL yields no row, so callers must
            // test the result before using it.
            return FirstRow<VideoUploadResponse>(objDAL.VideoUploadOperation(VideoUploadData));
        }

        public ImageUploadResponse ImageUpload(ImageUploadRequest ImageUploadData)
        {
            return FirstRow<ImageUploadResponse>(objDAL.ImageUploadOperation(ImageUploadData));
        }

        public DocUploadResponse DocUpload(DocUploadRequest DocUploadData)
        {
            return FirstRow<DocUploadResponse>(objDAL.DocUploadOperation(DocUploadData));
        }

        public KycApproveResponse KycApprove(KycApproveRequest KycApproveData)
        {
            return FirstRow<KycApproveResponse>(objDAL.KYCOperation(KycApproveData));
        }

        public long KYCIDMISSIONLOG(string IDno, string MobileNo, string ErrorDescription, int Source, string Name)
        {
            return objDAL.KYCIDMISSIONLOG(IDno, MobileNo, ErrorDescription, Source, Name);
        }

        /// <summary>
        /// Pass-through methods like this hand the DAL table back unmapped, so callers read its
        /// columns by name themselves.
        /// </summary>
        public DataTable AddCustomerDetails(AddCustomerRequest customerData)
        {
            return objDAL.InsertCustomer(customerData);
        }

        public DataTable verifyCustOTP(int remID, int cCode, int OTP, string IP, string model)
        {
            return objDAL.fetchCustVerifyOTP(remID, cCode, OTP, IP, model);
        }

        public DataTable fetchCustResendOTP(FetchRegResendOTPRequest resendOTP)
        {
            return objDAL.fetchRegisterResendOTP(resendOTP);
        }

        public DataTable RekycOperation(RekycRequest objRekycRequest)
        {
            return objDAL.RekycOperation(objRekycRequest);
        }

        public DataSet FetchRejectKycData(FetchRejectKycRequest objFetchRejectKycReq)
        {
            return objDAL.FetchRejectKycData(objFetchRejectKycReq);
        }

        public DataTable UpdateRejectKycOperation(UpdateRejectKycRequest objUpdateRejectKyc)
        {
            return objDAL.UpdateRejectKycOperation(objUpdateRejectKyc);
        }

        public DataTable Docuploads(DocuploadsRequest objDocuploadrequest)
        {
            // CustDoc is serialized to JSON and read back with Json.NET's DataTable converter.
            // This builds a table whose columns come from the JSON property names, and that table
            // goes to the DAL beside the request.
            return objDAL.Docuploads(objDocuploadrequest, JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(objDocuploadrequest.CustDoc)));
        }

        public DataTable FetchFCMCheck(FetchFCMCheckRequest FetchFCMCheckData)
        {
            return objDAL.FetchFCMCheck(FetchFCMCheckData);
        }

        #endregion

        #region Login, account and PIN

        public AddProfilePicResponse AddProfilePic(AddProfilePicRequest ProfilePic)
        {
            // Never null: an empty response stands in for a missing row, unlike the upload
            // methods, which can return null.
            return FirstRow<AddProfilePicResponse>(objDAL.AddProfilePic(ProfilePic)) ?? new AddProfilePicResponse();
        }

        public EditProfileResponse EditProfile(EditProfileRequest EditProfile)
        {
            return FirstRow<EditProfileResponse>(objDAL.EditProfile(EditProfile)) ?? new EditProfileResponse();
        }

        public Login AuthenticateUser(string userName, string deviceID)
        {
            // Null when no row matches the user name and device.
            return FirstRow<Login>(objDAL.AuthenticateUser(userName, deviceID));
        }

        public Login AuthenticateUserWithMob(string phoneNumb, string deviceID)
        {
            return FirstRow<Login>(objDAL.AuthenticateUserWithMob(phoneNumb, deviceID));
        }

        public FetchCustomerDetail fetchCustomerDetails(SignatureData signatureData)
        {
            // Makes the same DAL call as AuthenticateUser, with UserName and deviceUID. The row
            // that call returns is mapped to FetchCustomerDetail instead of Login.
            return FirstRow<FetchCustomerDetail>(objDAL.AuthenticateUser(signatureData.UserName, signatureData.deviceUID));
        }

        public bool CheckLoginIPAddressCountry(SignatureDataMPIN signatureData)
        {
            DataTable dt = objDAL.CheckLoginIpAddress(signatureData);
            return dt != null && dt.Rows.Count > 0;
        }

        public FetchCustomerDetail fetchCustomerDetailsWithMPIN(SignatureDataMPIN signatureData)
        {
            // Ten fields are passed positionally, so their order has to match the DAL method's
            // parameter list.
            return FirstRow<FetchCustomerDetail>(objDAL.AuthenticateUserWithMPIN(signatureData.mPIN, signatureData.deviceUID, signatureData.fcmcode, signatureData.custIDNo, signatureData.platform, signatureData.mobileModel, signatureData.mobileVer, signatureData.appVersion, signatureData.IPAddress, signatureData.CountryCode));
        }

        public DataTable ForgetPINWithOTP(FetchForgetPINRequest userData)
        {
            return objDAL.ForgetPINWithOTP(userData);
        }

        public bool CheckActivateIPAddressCountry(FetchActivateAccountRequest ActivateAccount)
        {
            DataTable dt = objDAL.CheckActivateIpAddress(ActivateAccount);
            return dt != null && dt.Rows.Count > 0;
        }

        public DataTable fetchActivateUserAccount(FetchActivateAccountRequest userData)
        {
            return objDAL.fetchActivateUserAccount(userData);
        }

        public ActivateAccountResponse fetchDeviceId(FetchActivateAccountRequest userData)
        {
            // Null when no row comes back.
            return FirstRow<ActivateAccountResponse>(objDAL.fetchDeviceId(userData));
        }

        public DataTable fetchResendOTP(FetchResendOTPRequest resendData)
        {
            return objDAL.fetchResendOTP(resendData);
        }

        public DataTable fetchVerifyOTP(FetchOTPRequest verifyData)
        {
            return objDAL.fetchVerifyOTP(verifyData);
        }

        public string ActivateMPIN(FetchActivateMPINRequest userData)
        {
            ActivateMPINResponse row = FirstRow<ActivateMPINResponse>(objDAL.fetchActivateMPIN(userData));
            // An empty string marks no row. Otherwise customerId is returned as text through
            // Convert.ToString.
            return row == null ? string.Empty : Convert.ToString(row.customerId);
        }

        public DataTable fetchResendOTPMPIN(FetchResendOTPPINRequest resendData)
        {
            return objDAL.fetchResendOTPMPIN(resendData);
        }

        public DataTable fetchVerifyMPINOTP(FetchVerfiyOTPPINRequest verifyData)
        {
            return objDAL.fetchVerifyMPINOTP(verifyData);
        }

        public string UpdateMPIN(FetchUpdatePINRequest objUser)
        {
            UpdatePINResponse row = FirstRow<UpdatePINResponse>(objDAL.UpdateMPIN(objUser));
            // Like ActivateMPIN, this returns an empty string for no row, else the flag as text.
            return row == null ? string.Empty : Convert.ToString(row.flag);
        }

        public DataTable ChangePasswrd(UserChangePwdRequest objUser)
        {
            return objDAL.ChangePasswrd(objUser);
        }

        #endregion

        #region Beneficiaries

        public FetchBeneficiaryResponse fetchBeneficiaryDetails(int CustomerId, FetchBeneficiaryResponse objBene)
        {
            DataSet ds = objDAL.fetchBeneficiaryDetail(CustomerId);
            // Table 20 holds the header row and is read first. When it is absent or empty, the
            // caller's objBene is filled and returned instead, so that object is changed in place.
            // Tables 0 to 19 then fill twenty lists by position. A DataSet of 21 tables fills them
            // all; one of 15 tables uses objBene and leaves lists 15 to 19 null.
            FetchBeneficiaryResponse res = FirstRow<FetchBeneficiaryResponse>(Table(ds, 20)) ?? objBene;
            res.beneData = ToList<FetchBeneficiaryDetail>(Table(ds, 0));
            res.DestinationCountry = ToList<DestCountry>(Table(ds, 1));
            res.Currency = ToList<BeneCurrency>(Table(ds, 2));
            res.DeliveryType = ToList<DeliveryType>(Table(ds, 3));
            res.POT = ToList<POT>(Table(ds, 4));
            res.IDType = ToList<IDType>(Table(ds, 5));
            res.SrcIncome = ToList<SOI>(Table(ds, 6));
            res.product = ToList<Product>(Table(ds, 7));
            res.LoyalityPoints = ToList<LoyalityPoints>(Table(ds, 8));
            res.BeneTrans = ToList<BeneTrans>(Table(ds, 9));
            res.rateandcharge = ToList<RateandCharge>(Table(ds, 10));
            res.MobMsgDetails = ToList<MobMsg>(Table(ds, 11));
            res.LPCards = ToList<MobLPCard>(Table(ds, 12));
            res.AccType = ToList<ACCTYPE>(Table(ds, 13));
            res.beneRel = ToList<RELATION>(Table(ds, 14));
            res.LTImgSet = ToList<LTImgSet>(Table(ds, 15));
            res.TransactionLimit = ToList<TransactionLimit>(Table(ds, 16));
            res.Announcement = ToList<Announcement>(Table(ds, 17));
            res.InquiryData = ToList<InquiryData>(Table(ds, 18));
            res.EditCustDetails = ToList<EditCustDetails>(Table(ds, 19));
            return res;
        }

        public AddBeneficiaryResponse AddBeneficiaryDetails(AddBeneficiaryRequest beneData)
        {
            // A missing row becomes a response with SucessFlag "0", so callers always get an
            // object and read failure from the flag.
            return FirstRow<AddBeneficiaryResponse>(objDAL.InsertBeneficiary(beneData)) ?? new AddBeneficiaryResponse { SucessFlag = "0" };
        }

        public AddBeneficiaryResponse UpdateBeneficiaryDetails(AddBeneficiaryRequest beneData)
        {
            return FirstRow<AddBeneficiaryResponse>(objDAL.UpdateBeneficiary(beneData)) ?? new AddBeneficiaryResponse { SucessFlag = "0" };
        }

        public string DeleteBeneficiaryDetails(DeleteBeneficiaryRequest beneData)
        {
            DeleteBeneficiaryResponse row = FirstRow<DeleteBeneficiaryResponse>(objDAL.DelteBeneficiary(beneData));
            // "0" when no row, otherwise SucessFlag as the DAL returned it.
            return row == null ? "0" : row.SucessFlag;
        }

        public DataTable fetchResendOTPBENE(FetchResendOTPBeneRequest resendData)
        {
            return objDAL.fetchResendOTPBENE(resendData);
        }

        public DataTable VerifyBeneOTP(int remID, int beneID, int CCode, int OTP)
        {
            return objDAL.VerifyBeneOTP(remID, beneID, CCode, OTP);
        }

        #endregion

        #region Rates and remittances

        public AddTransReceiptResponse AddTransReceipt(AddTransReceiptRequest TransReceipt)
        {
            // Only the first table of the DataSet is used.
            DataTable dt = Table(objDAL.GetTransactionDetails(TransReceipt), 0);
            AddTransReceiptResponse res = FirstRow<AddTransReceiptResponse>(dt);
            // DtValues carries the whole table, every row and column, as JSON, but only when there
            // was a first row. Otherwise the method returns null.
            if (res != null)
                res.DtValues = JsonConvert.SerializeObject(dt);
            return res;
        }

        public List<Rate> DisplayRate(FetchRateRequest objRate)
        {
            return ToList<Rate>(objDAL.GetRate(objRate));
        }

        public DataSet DisplayBeneRate(FetchBeneRateRequest objRate)
        {
            return objDAL.DisplayBeneRate(objRate);
        }

        public APIRateResponse APIRate(APIRaterequest objAPIRaterequest)
        {
            DataSet ds = objDAL.APIRate(objAPIRaterequest);
            APIRateResponse res = new APIRateResponse();
            // rateOutput starts as an empty list, not null, and nothing here adds to it. The other
            // four lists come from result sets 0 to 3.
            res.rateOutput = new List<rateOutput>();
            res.rateInput = ToList<rateInput>(Table(ds, 0));
            res.SlabCharge = ToList<BeneSlabCharge>(Table(ds, 1));
            res.Purpose = ToList<POTOT>(Table(ds, 2));
            res.BeneBackendSlabCharge = ToList<BeneBackendSlabCharge>(Table(ds, 3));
            return res;
        }

        public AddTransactionResponse addRemittance(AddTransactionRequest verifyData)
        {
            DataTable dt = objDAL.addRemittance(verifyData);
            // Reads one table twice, as PreRegistration does: the first row fills the response
            // fields and every row goes into TxnDetail.
            AddTransactionResponse res = FirstRow<AddTransactionResponse>(dt) ?? new AddTransactionResponse();
            res.TxnDetail = ToList<TransactionOut>(dt);
            return res;
        }

        public int updateRemittanceStatus(TransactionStatusUpdateRequest verifyData)
        {
            TransactionStatusUpdateResponse row = FirstRow<TransactionStatusUpdateResponse>(objDAL.updateRemittanceStatus(verifyData));
            // 0 stands for no row. Otherwise transactionId goes through Convert.ToInt32.
            return row == null ? 0 : Convert.ToInt32(row.transactionId);
        }

        public DataTable fetchResendOTPTXN(FetchResendOTPTxnRequest resendData)
        {
            return objDAL.fetchResendOTPTXN(resendData);
        }

        public DataTable VerifyOTPTXN(int remID, long txnRefNo, int CCode, int OTP)
        {
            // txnRefNo is a long, unlike the int ids beside it.
            return objDAL.VerifyOTPTXN(remID, txnRefNo, CCode, OTP);
        }

        public List<TxnReceipt> FetchTXNReceipt(FetchTxnReceiptRequest objReceipt, string ip, string BrowserAgent)
        {
            return ToList<TxnReceipt>(objDAL.FetchTXNReceipt(objReceipt, ip, BrowserAgent));
        }

        public List<Txns> GetAllTransactions(FetchTransactionStatusRequest objTxnStatus)
        {
            return ToList<Txns>(objDAL.GetTransactions(objTxnStatus));
        }

        #endregion

        #region Loyalty, merchants and promotions

        public AddMerchantRedeemResponse AddMerchantRedeemApprove(AddMerchantRedeemRequest MerchantRedeemApprove)
        {
            DataTable dt = objDAL.AddMerchantRedeemApprove(MerchantRedeemApprove);
            // The first row fills the response and all rows go into MerAppLtMail. No rows gives a
            // blank response with a null list.
            AddMerchantRedeemResponse res = FirstRow<AddMerchantRedeemResponse>(dt) ?? new AddMerchantRedeemResponse();
            res.MerAppLtMail = ToList<MerAppLtMail>(dt);
            return res;
        }

        public UpdateCustomerLoyalityStatusResponse UpdateCustomerLoyaltyStatus(UpdateCustomerLoyalityStatusRequest ChangeCustomerLoyaltyStatus)
        {
            DataTable dt = objDAL.UpdateCustomerLoyalyStatus(ChangeCustomerLoyaltyStatus);
            // Same header-plus-list reading: CustCancelLtMail gets every row of the table.
            UpdateCustomerLoyalityStatusResponse res = FirstRow<UpdateCustomerLoyalityStatusResponse>(dt) ?? new UpdateCustomerLoyalityStatusResponse();
            res.CustCancelLtMail = ToList<CustCancelLtMail>(dt);
            return res;
        }

        public List<LPMerchantApproveList> DisplayMerchantList(FetchMerchantRequest MerchantList)
        {
            return ToList<LPMerchantApproveList>(objDAL.GetLPMerchantDetails(MerchantList));
        }

        public List<LPHistory> LoltyPTSHistory(LPRequest customerData)
        {
            return ToList<LPHistory>(objDAL.GetLPHistoryList(customerData));
        }

        public List<LPCmpy> GetAllLPCmpy(FetchLPCmpyRequest objLpReq)
        {
            return ToList<LPCmpy>(objDAL.GetLPCompany(objLpReq));
        }

        public DataTable AddCustomerLoyalityRedeem(AddCustomerLoyaltyRedeemRequest loyalityPointRedeemRequest)
        {
            return objDAL.AddCustomerLoyaltyRedeem(loyalityPointRedeemRequest);
        }

        public string AddPromotion(AddPromotionRequest customerData)
        {
            // The DAL result is returned as text through Convert.ToString, and PromotionConfirmed
            // does the same.
            return Convert.ToString(objDAL.AddPromotion(customerData));
        }

        public List<ReferalFriendList> ExistReferalFriendList(CheckPromotionRequest customerData)
        {
            return ToList<ReferalFriendList>(objDAL.GetExistReferalList(customerData));
        }

        public List<ReferalFriendList> PromotionReferalFriendList(CheckPromotionRequest customerData)
        {
            return ToList<ReferalFriendList>(objDAL.PromotionReferalFriendList(customerData));
        }

        public string PromotionConfirmed(ConfirmPromotionRequest customerData)
        {
            return Convert.ToString(objDAL.PromotionConfirmed(customerData));
        }

        public string VerifyPromotionCode(FetchPromoCodeRequest objPromo)
        {
            FetchPromoCodeResponse row = FirstRow<FetchPromoCodeResponse>(objDAL.VerifyPromotionCode(objPromo));
            // Null when no row comes back, else the flag value.
            return row == null ? null : row.flag;
        }

        #endregion

        #region School fees

        public List<SchoolList> SchoolList(FetchSchoolListRequest objSchool)
        {
            // The DAL takes numeric codes, so companyCode is converted here. The methods below
            // convert schoolCode with Convert.ToInt64 the same way.
            return ToList<SchoolList>(objDAL.FetchSchoolList_DLL(Convert.ToInt32(objSchool.companyCode)));
        }

        public FetchSchoolFeeStudResponse FetchApplSchFee(FetchSchoolApplFeeRequest objSchool)
        {
            DataSet ds = objDAL.FetchApplSchFee(Convert.ToInt32(objSchool.companyCode), Convert.ToInt64(objSchool.schoolCode), objSchool.customerID);
            // A new response is built from eight result sets taken by position 0 to 7. Missing
            // sets leave their lists null.
            FetchSchoolFeeStudResponse res = new FetchSchoolFeeStudResponse();
            res.applFee = ToList<SchoolApplFee>(Table(ds, 0));
            res.studData = ToList<StudFeeGrid>(Table(ds, 1));
            res.schData = ToList<SchoolData>(Table(ds, 2));
            res.schCharge = ToList<SchoolCharge>(Table(ds, 3));
            res.schFeeMonth = ToList<SchoolFeeMonths>(Table(ds, 4));
            res.schFeeQutr = ToList<SchoolFeeQutr>(Table(ds, 5));
            res.schFeeHalfyrly = ToList<SchoolFeeHalfYrly>(Table(ds, 6));
            res.schFeeyrly = ToList<SchoolFeeYrly>(Table(ds, 7));
            return res;
        }

        public List<SchoolFeeGrid> FetchSchoolFeeList(FetchSchoolFeeGridRequest objSchool)
        {
            return ToList<SchoolFeeGrid>(objDAL.FetchSchoolFeeList(Convert.ToInt32(objSchool.companyCode), Convert.ToInt64(objSchool.schoolCode)));
        }

        public DataSet AddStudent(AddStudentRequest objAddStud)
        {
            // Eleven values are converted where needed and passed positionally, so their order has
            // to follow the DAL method's parameters.
            return objDAL.InsertStudent(Convert.ToInt32(objAddStud.companyCode), objAddStud.regNo, Convert.ToInt32(objAddStud.customerID), objAddStud.studName,
                objAddStud.studStd, objAddStud.studDiv, Convert.ToDecimal(objAddStud.fee), Convert.ToInt32(objAddStud.schId), objAddStud.studstdID,
                objAddStud.DBaction, Convert.ToInt32(objAddStud.studSLNO));
        }

        public string Insert_SclFee_Txn(AddSchoolFeeTxnRequest objSchool)
        {
            // objSchool.jsonString goes through the same JSON serialize-and-deserialize step as
            // Docuploads so that it reaches the DAL as a DataTable. The DAL's returned string is
            // passed back as is.
            return objDAL.Insert_SclFee_Txn(objSchool, JsonConvert.DeserializeObject<DataTable>(JsonConvert.SerializeObject(objSchool.jsonString)));
        }

        public DataSet FetchTXNSchoolReceipt(FetchTxnSchReceiptRequest objReceipt)
        {
            return objDAL.FetchTXNSchoolReceipt(objReceipt);
        }

        #endregion

        #region Customer service

        public List<Notification> Notification(FetchNotificRequest notice)
        {
            return ToList<Notification>(objDAL.Notification(notice.CompanyCode, notice.custId));
        }

        public List<Notification> NotificationIsRead(FetchNotificRequest noticeIsRead)
        {
            // Takes noticeId on top of the Notification arguments and maps what the DAL returns to
            // the same Notification model.
            return ToList<Notification>(objDAL.NotificationIsRead(noticeIsRead.CompanyCode, noticeIsRead.custId, noticeIsRead.noticeId));
        }

        public List<ChatDetails> LiveChatOpr(LiveChatRequest LiveChat)
        {
            // Chat arguments go in positionally: the remitter code, the message text, then the
            // company code.
            return ToList<ChatDetails>(objDAL.AddLiveChat(LiveChat.RemCode, LiveChat.ChatMsg, LiveChat.companyCode));
        }

        public AddContactUsResponse AddContactUs(AddContactUsRequest customerData)
        {
            // Never null: a fresh response replaces a missing row.
            return FirstRow<AddContactUsResponse>(objDAL.AddContactUs(customerData)) ?? new AddContactUsResponse();
        }

        public string AddFeedback(AddFeedbackRequest customerData)
        {
            int newId = objDAL.AddFeedback(customerData);
            // An id of 0 is reported as null; any other id as its decimal text, for example 57
            // becomes "57".
            return newId == 0 ? null : Convert.ToString(newId);
        }

        public List<FeedBackList> FetchfeedbackList(FetchFeedbackListRequest reqfeedbackList)
        {
            DataTable dt = objDAL.GetExistFeedBackList(reqfeedbackList);
            // Unlike ToList, only a null table gives null here. A table with no rows is still
            // passed to the converter, so this method and FetchInquiry treat empty results
            // differently from the rest.
            return dt == null ? null : MobHelperClass.ConvertDataTable<FeedBackList>(dt);
        }

        public List<Inquiry> FetchInquiry(FetchInquiryRequest reqInquiryList)
        {
            DataTable dt = objDAL.GetExistInquiry(reqInquiryList);
            return dt == null ? null : MobHelperClass.ConvertDataTable<Inquiry>(dt);
        }

        public List<Inquiry> AddInquiry(AddInquiryRequest customerData)
        {
            // Uses ToList, so no rows gives null, unlike FetchInquiry above.
            return ToList<Inquiry>(objDAL.AddInquiry(customerData));
        }

        #endregion
    }
}
