/*
 * Gathers text identifiers, many beginning with sp_, SP_ or Sp_, and three integers as public
 * compile-time constants, so other code can name a value instead of repeating its literal. No
 * logic runs here. C# copies a const value into each expression that names it, so callers in other
 * assemblies keep the old text until they are rebuilt against a changed value. Blank lines,
 * regions and comments group the members, but nothing in the code ties a group together. Some
 * members hold identical text, and several differ from a neighbour by only a suffix or a letter,
 * so edits must be exact.
 */
using System.Web;

namespace IXBENEX
{
    /// <summary>
    /// All members are const, which C# treats as static, so callers write ConstantSrv.Name without
    /// creating an instance. The class itself is not marked static, so an instance can still be
    /// created, but none of these values can be reached through that instance.
    /// </summary>
    public class ConstantSrv
    {        
        /// <summary>
        /// IntOne and IntTwo give the values 1 and 2 a name, and as constants they can appear in
        /// switch case labels and optional-parameter defaults. Changing either value changes every
        /// use of the name once callers are recompiled, while code that wrote 1 or 2 directly would
        /// not follow.
        /// </summary>
        public const int IntOne = 1;
        public const int IntTwo = 2;
        /// <summary>
        /// When compared with ==, C# checks strings ordinally and with case, so text such as
        /// "online" or "MOBILE" from elsewhere would not equal these constants unless a
        /// case-insensitive comparison is chosen.
        /// </summary>
        public const string Mobile = "Mobile";
        public const string Online = "Online";
        /// <summary>
        /// Each value is a bare literal, and nothing here checks that an object by that name
        /// exists. A misspelling compiles and shows up only when a caller uses the text, so copy
        /// names character for character, keeping the mixed sp_ and SP_ casing as written.
        /// </summary>
        public const string getChequeNo = "sp_PBC169_PopulateCheque";
        public const string SP_SENDPO = "sp_PBC159POM_SendPOOperations";
        public const string BindTransByPO = "sp_PBC147RM_ViewPODtlsSelectProcedure";
        public const string RemoveTransByRef = "sp_PBC147RMViewPOProcedures";
        public const string GetPoByRef = "sp_PBC159POM_GetByRef";

        /// <summary>
        /// This block mixes SP_ and SPBACKOFF_ prefixes. The prefix is part of each string, so
        /// these names cannot be built from a pattern and each must come from its own constant.
        /// </summary>
        public const string FILLAGENT = "SP_FILLAGENT";
        public const string CheckChqClr = "SPBACKOFF_PBC155RCH_CLEARANCECHECKING";
        public const string ApproveTT = "SPBACKOFF_TTAPPROVE";

        /// <summary>
        /// SPProcess through SEARCHSPCONFIRM share the stem SP_PBC161TSP, but each is a separate
        /// literal, so changing the stem means editing all five. SPCONFIRM and SEARCHSPCONFIRM
        /// differ only by _Confirm versus _Confirmation, which makes them easy to swap by mistake.
        /// </summary>
        public const string SPProcess = "SP_PBC161TSP";
        public const string SearchSPProcess = "SP_PBC161TSP_BINDGRID";
        public const string BindSPProcess = "SP_Fetch_PBC161TSP";
        public const string SPCONFIRM = "SP_PBC161TSP_Confirm";
        public const string SEARCHSPCONFIRM = "SP_PBC161TSP_Confirmation";

        /// <summary>
        /// SearchTTRefund has neither the SP_ prefix nor the PBC162TRF stem of the entries after
        /// it, so the grouping here follows the member names rather than the text of the values.
        /// </summary>
        public const string SearchTTRefund = "PBC147RM_Check_status";
        public const string RefundProcess = "SP_PBC162TRF";
        public const string SearchRefund = "SP_PBC162TRF_BINDGRID";
        /// <summary>
        /// RetriveRefund holds exactly the same text as PrintReport further down. They are
        /// independent constants, so editing one leaves the other on the old name, and a caller
        /// comparing the two with == sees them as equal, so they cannot be told apart by value.
        /// </summary>
        public const string RetriveRefund = "SP_PBC162TRF_Retrive";
        public const string RefundApprove = "PBC162TRF_Approve";

        public const string RetrieveSPLetter = "SP_Spayment_Letter_Bnd";
        public const string GetMessage = "SP_GETMESSAGE";
        public const string SpLetterProcess = "SP_UPDATE_SPLETTERCOUNT";
        public const string PrintSPLetter = "SP_Payment_Letter_ForCrystalRptNew";

        public const string GetCreditCard = "SP_GetCreditCard";
        public const string GETintrestACC = "sp_GETintrestACC";
        public const string GetCrInfo = "SP_PBC157CCMGetCrInfo";

        public const string FILLPRODUCTBYBANK = "SPBACKOFF_FILLPRODUCTBYBANK";

        public const string PDTFILLACCOUNT = "SPBACKOFF_PDTFILLACCOUNT";

        public const string GetRateValue = "SPBACKOFF_GETRATEVALUE";

        public const string GetDefaultAmlValue = "SP_DEFAULTAMLVALUE";
        /// <summary>
        /// GetAmlByRefNo uses the stem PBC351AMLRLD with no SP_ prefix, while AmlProcess and
        /// RuleRetrivePopup use SP_PBC351AMLRD. The stems differ by one letter, so copy them
        /// exactly rather than by analogy with a neighbour.
        /// </summary>
        public const string GetAmlByRefNo = "PBC351AMLRLD_SELECT";
        public const string GetSusResultMng = "SP_PBC354SUSRD_GET_SUSPECT_RESULT";
        public const string GetAmlResultMng = "SP_PBC353AMLRM_RETRIEVE";
        public const string AmlProcess = "SP_PBC351AMLRD_PROCESS";
        public const string GetSuspectWord = "SP_SUSPRESULT_WORD";
        public const string RetrieveAmlRule = "SP_pbc353_RetriveRVDet";
        public const string RuleRetrivePopup = "SP_PBC351AMLRD_SEARCH";

        /// <summary>
        /// Each of the two groups starting here has three names: a bind name, an _OPERATION name on
        /// the SP_PBC357 stem, and a third (SP_FILLBLCOU in the first, SP_CHKBLKDUP in the second)
        /// that has no counterpart in the other group.
        /// </summary>
        public const string RETRIEVEBLCOU = "SP_BINDBLCOU";
        public const string BLCOUOPERATION = "SP_PBC357BLCOU_OPERATION";
        public const string FILLBLCOU = "SP_FILLBLCOU";

        public const string BINDBLKWRD = "SP_BINDBLKWRD";
        public const string BLKOPERATION = "SP_PBC357BLK_OPERATION";
        public const string CHKBLKDUP = "SP_CHKBLKDUP";

        public const string FILLCOUNTRY = "SPBACKOFF_FILLCOUNTRY";
        public const string FILLCORBANK = "SPBACKOFF_FILLCORBANK";
        public const string FILLCURRENCY = "SP_FILLCURRENCY";
        public const string FILLSERVICE = "SP_FILLSERVICE";

        public const string FILLSANLIST = "SP_FILLSANLIST";
        public const string FILLSUSCHKFLD = "SP_FILLSUSCHKFLD";
        public const string SUSPCHKLST = "SP_PBC357SUSPCHKLST_OPERATION";
        public const string SUSPCHKFLD = "SP_PBC357SUSPCHKFLD_OPERATION";

        /// <summary>
        /// These fetch names drop the SP_ prefix used by the matching _OPERATION names above, so
        /// one kind cannot be derived from the other by editing a prefix.
        /// </summary>
        public const string SUSPCHKFLDFetch = "PBC357SUSPCHKFLD_Fetch";
        public const string SUSPCHKLSTFetch = "PBC357SUSPCHKLST_FetchRecords";
        public const string SUSPCHKLSTFetchPopUp = "PBC357SUSPCHKLST_FetchPopUp";

        public const string SCROPERATION = "SP_PBC357SCR_OPERATION";
        public const string SCRFetchRecords = "PBC357SCR_FetchRecords";

        public const string GetSusChkClr = "SPBACKOFF_PBC357SUSCHKCLRFETCH";

        public const string GETTransForDashboard = "SPBACKOFF_147RMDashboard";
        public const string GETFailedTransForDashboard = "SPBACKOFF_147RMDashboardFailed";

        public const string GETAmlHitTrans = "SPBACKOFF_PBC147RMGETAMLHIT";

        public const string GETPRODUCTBANK = "SPBACKOFF_GETPRODUCTBANK";

        public const string GETTRANSDETAILS = "PBC160GETTRANSDETAILS";

        public const string GETOVERSOLDPrint = "SPBACKOFF_PBC147RMGETOVERSOLDPRINT";
        public const string GETOVERSOLDRef = "SPBACKOFF_PBC147OSPBATCHGETOVERSOLDREF";

        public const string FCDealProcess = "SP_PBC177_FCDEALPROCESS";
        public const string FCDealRetrieveAll = "SP_PBC177_FCDEALRETRIEVEALL";
        public const string FCDealRetrieveDet = "SP_PBC177_FCDEALRETRIEVEDET";
        public const string UpdateFCDEal = "SP_PBC177_UPDATEFCDEAL";

        public const string BindDeal = "SP_PBC177_GETDEALREFNO";

        public const string KOCCUSTOMER = "SPBACKOFF_PBC143REMGETKOCCUSTOMER";

        public const string CALLBACKCUSTOMER = "SPBACKOFF_CALLBACKCUST";

        public const string GETFAILEDLOGIN = "SPBACKOFF_GETFAILEDLOGIN";

        public const string CRMrESPONSE = "SPBACKOFF_PBC143CUS281CMPLMSELECT";
        public const string NotifyRepresentative = "SPBACKOFF_NotifyRepresentative";

        //OB CB5 BORROWALS
        public const string BorrowalsOperations = "sp_PBC921_CB5BORROW";
        /// <summary>
        /// Within this group the retrieve names do not follow the operations name. The popup value
        /// sp_GETBROWALS shares no stem with sp_PBC921_CB5BORROW, so each member must be updated on
        /// its own.
        /// </summary>
        public const string GetBorrowalsRetrive = "sp_PBC921_CB5BORROWretrive";
        public const string GetBorrowalsRetrivePopup = "sp_GETBROWALS";

        //OB CB8 GUARANTEE
        public const string GuaranteeProcess = "sp_PBC922_CB8GUARANTEE";
        public const string GuaranteDetails = "SP_GETGuarante";
        public const string GUARANTEEretrive = "sp_PBC922_CB8GUARANTEEretrive";

        //OB CB16 Branch In Abroad
        public const string GetBIAdetails = "SP_GetBranchInAbbroadref";
        public const string BIAProcess = "sp_PBC923_CB16BRABOAD";
        public const string BIARetrive = "SP_BIAretrive";

        //PBC241 Payment Against Credit Card
        public const string PayAganistCrRetrive = "SP_PBC241PACC_Retrive";
        public const string PayAganistCrRetrivePopup = "SP_PBC241PACC_Retrivepopup";

        public const string paymentAgCrCardOperations = "SP_PBC241PACC";

        //OB-CRD - CC MASTER
        public const string CCDbOperations = "SP_PBC157CCM_CC_DbOperations";
        public const string CCDbInsertOperations = "SP_PBC157CCM_CC_Insert";
        public const string CCretrivePopup = "SP_CCMasterRetrivePopup";
        public const string CHECKCCDUPLICATE = "SP_CHECKCCDUPLICATE";

        public const string RetrieveIBForApprove = "sp_PBC167_FetchHOApprove"; 
        public const string IBHOApprove = "sp_PBC167_HOApproveIBT";

        public const string FetchIBTSettmentDetail = "sp_PBC169_FetchIBTSettmentDetail";
        public const string IBSettelment = "sp_PBC169_InsertIBST";
        /// <summary>
        /// SearchIBSettelmentDet sits among the sp_PBC169_ values but uses sp_PBC167_, and it
        /// differs from SearchIBDetails below only by the trailing New, so the number in a value
        /// does not show which group holds it.
        /// </summary>
        public const string SearchIBSettelmentDet = "sp_PBC167_FetchIBTransferDetailNew";

        public const string FetchIBDetail = "sp_PBC167_FetchIBTDetail";
        public const string InsertIBT = "sp_PBC167_InsertIBT";
        public const string FetchIBRemBene = "SP_GETIBREMBENDETAILS";

        public const string SearchIBDetails = "sp_PBC167_FetchIBTransferDetail";
        public const string SearchIBOldDet = "sp_PBC167_FetchIBTDetailOldRef";

        public const string IBQUERY = "IBTQuery";
        public const string IBQUERYDET = "IBTQueryDetails";

        //FC
        public const string CURRENCYBYCNTRY = "SPBACKOFF_FILLCURRENCYBYCNTRY";
        public const string GETBANKCHGACC = "SP_FILLBNKCHGACC";
        public const string DEBITCREDIT = "SP_FILLDEBITCREDITACCOUNT";
        public const string GETBENBNKBYPRD = "SPBACKOFF_FILLBENBNKBYPRDT";
        public const string FILLBENECOUNTRY = "SPBACKOFF_FILLBeneCOUNTRY";
        public const string GETFCDEFAULTVALUE = "SPBACKOFF_FILLDEFAULTFCVALUE";
        public const string GETFCACCDET = "SP_GETFCCACCDET";
        public const string GETFCACCREFNO = "SP_GETFCACCREFNO";
        public const string PBC170FCMProcedures = "sp_PBC170FCMProcedures";
        public const string PBC189SGL_GetBalance = "SP_PBC189SGL_GetBalance";
        public const string FETCHFC = "SP_FETCHFC";
        public const string FCPURCHASESALEDETAILS = "sp_PBC170FCM_SelectProcedure";
        public const string FCDELETEAPPROVE = "sp_PBC170FCM_DeleteApprove";
        public const string CMPDUPLICATE = "SP_CHKCMPDUP";
        public const string BANKDUPLICATE = "SP_CHKBANKDUP";

        //fd jv
        public const string GETJOURNALDETAILS = "sp_PBC181_FetchJVDetail";
        public const string JVPROCESS = "sp_PBC182_InsertJVD";
        public const string JVDATA = "sp_PBC181_FetchJV";
        public const string APPROVEJV = "sp_PBC182_ApproveJVD";

        #region "Cash Deposit"

        public const string CASHDEPOSITOPERATIONS = "Sp_PBC183CD_CashDeposite";
        public const string CASHDEPOSITPOPUPS = "SP_CASHDEPOSITpopups";
        public const string RETRIVEPOPUPDETAILS = "SP_PBC183CD_Retrivepopup";
        public const string GETCASHDEPOSITDETAILS = "SP_PBC183CD_Retrive";
        /// <summary>
        /// BINDCHEQUEDEPOSIT and INSERTTOPBC155 share the PBC155RCH_ChequeDeposite stem but differ
        /// in prefix case (Sp_ versus SP_) as well as by the _Submit suffix.
        /// ChequeDepositBasedOnRef further down uses the same Sp_ stem.
        /// </summary>
        public const string BINDCHEQUEDEPOSIT = "Sp_PBC155RCH_ChequeDeposite";
        public const string INSERTTOPBC155 = "SP_PBC155RCH_ChequeDeposite_Submit";
        public const string ChequeDepositBankpopup = "SP_ChequeDepositBankpopup";

        #endregion

        /// <summary>
        /// Retrivepopup sits outside the Cash Withdrawal region although its value carries that
        /// region's SP_PBC184CW stem. Regions only fold text in the editor and change nothing in
        /// the compiled constants, so placement matters only to readers.
        /// </summary>
        public const string Retrivepopup = "SP_PBC184CW_Retrivepopup";
        public const string ChqueDetails = "SP_PBC139CHQpopup";

        #region "Cash Withdrawal"
        public const string CashWithdrawalProcesss = "Sp_PBC184CW_CashWithdrawal";

        public const string FetchCashWithdrawal = "SP_PBC184CW_Retrive1";
        #endregion

        public const string FillClientByAcc = "SP_ACCFILLCLIENT";
        public const string FillChequeNoByCr = "SP_FILLChequeNoPV";

        #region "Payment Voucher"
        public const string PaymetVaucher = "Sp_PBC185PVM_PVM";
        public const string FetchPaymetVaucher = "SP_PBC185PVM_Retrive";
        public const string GetBranchDetails = "SP_PvFillBranch";

        public const string FetchPaymentVouvherRETRIVEpopupDtls = "SP_PBC185PVM_Retrivepopup";
        #endregion

        public const string PVDEBITCREDITACCOUNT = "SP_PVFILLDEBITCREDITACCOUNT";

        public const string ReciptAndPaymentGetBasicPopup = "SP_GETDEBITCREITACC";
        //For ReceiptVaucher
        public const string ReceiptVaucherProces = "SP_PBC187_Cash_Cheque_Receipt_Voucher";
        public const string FetchReceiptVaucherPopupDetails = "SP_PBC187RVM_Retrivepopup";
        public const string GetReciptVouvherDetails = "SP_PBC187RVM_Retrive";

        //Cash Budget
        public const string IEBudgetingRetrive = "PBC263IEBUD_IncomeExp";
        public const string IEBudgetingSubmit = "PBC263IEBUD_InsertIncExp";

        //End For ReceiptVaucher
        public const string RecCheRetApprove = "SP_PBC225CHREF";
        public const string ChequeDepositBasedOnRef = "Sp_PBC155RCH_ChequeDepositBasedOnRef";


        public const string RecChkReturnRetrievePopup = "SP_PBC225CHREF_Retrieve";
        public const string RecChkReturnReturnChqRetrieve = "SP_PBC162TRFReturnChq_Retrieve";
        public const string PageRetrieve = "SP_PBC225CHREF_PageRetrieve";
        public const string PrintReport = "SP_PBC162TRF_Retrive";


        //stat reconsil 
        public const string FDJVupdateProcess = "sp_PBC262FDJVProcedures";
        public const string FDJVRetrive = "sp_PBC262FDJVRetrive";
        /// <summary>
        /// FDJVapproveRetrive and FDJVapproveRetrivePopup differ only by the Popup suffix. These
        /// two and FDJVApprove share no stem with the sp_PBC262 names just above.
        /// </summary>
        public const string FDJVapproveRetrive = "SP_FDJVapproveRetrive";
        public const string FDJVapproveRetrivePopup = "SP_FDJVapproveRetrivePopup";
        public const string FDJVApprove = "SP_FDJV_APPROVE";

        public const string BankReconciliationRetrive = "SP_Bank_Reconciliation_PBC230RBANK";
        public const string BankReconciliationInsert = "sp_PBC230RBANK_InsertRBNK";
        public const string BankReciliationUnchecked = "SP_BankReciliation_Unchecked";

        //Print PDF
        public const string GetPDFReciliationBank = "SP_GetPDFReciliationBank";
        public const string GetPDFReciliationCurrency = "SP_GetPDFReciliationCurrency";

        public const string PrepReconInsert = "SP_PBC231ROGLA_PrepRecon";
        public const string GetIBSbank = "SP_GetIBSbank";
        public const string ImportBnkStmtRetreve = "SP_GetImportBnkStmtRetreve";
        public const string ImportBnkStmtInsert = "sp_PBC235RBSTM_PBC236RBSTD_INS";
        public const string GetStmtEntryBank = "sp_GetStmtEntryBank";
        public const string GetStmtAccounts = "sp_GetStmtAccounts";
        /// <summary>
        /// BankStatementEntryRetrive and StmtEntryRetrivePopup share the sp_PBC235RBSTM stem with
        /// StmtEntryApprove and differ only by _RBSTM_Fetch_MAster versus _Fetch, so take care not
        /// to swap them.
        /// </summary>
        public const string BankStatementEntryRetrive = "sp_PBC235RBSTM_RBSTM_Fetch_MAster";
        public const string StmtEntryApprove = "sp_PBC235RBSTM_Approve";
        public const string StmtEntryRetrivePopup = "sp_PBC235RBSTM_Fetch";

        /// <summary>
        /// AutoReconFinalApproval and the reconciliation names that follow carry no sp_ prefix, and
        /// their text must be kept exactly as written.
        /// </summary>
        public const string AutoReconFinalApproval = "AUTORECON_FINAL_APPROVAL";

        public const string AutoReconBank = "sp_GetAutoRecBank";
        public const string FILLTEXTDATAFORRECON = "FILLTEXTDATA_FOR_RECON";
        public const string FETCHTHEIRBOOK = "PBC238RBGLA_THEIRBOOK_BINDGRID";
        public const string FETCHOURBOOK = "PBC238ROGLB_OURBOOK_BINDGRID";

        public const string ChkForAutoProcess = "SP_ChkForAutoProcess";

        /// <summary>
        /// ReconciliationBankSearch, RECONCILIATION_REPORT, FindReconciliationAsON and
        /// FindOurTheirCrDrBalance each hold their own member name as text. Renaming a member for
        /// readability must leave the string unchanged, or callers would start using a different
        /// name.
        /// </summary>
        public const string ReconciliationBankSearch = "ReconciliationBankSearch";
        public const string RECONCILIATION_REPORT = "RECONCILIATION_REPORT";

        public const string FindReconciliationAsON = "FindReconciliationAsON";

        public const string FindOurTheirCrDrBalance = "FindOurTheirCrDrBalance";

        // TDR
        public const string FDmasterOperation = "sp_PBC261FDMProcedures";
        public const string FDMretrive = "sp_FDMretrive";
        public const string FDmasterRetrivePopup = "sp_GetFDmasterRetrivePopup";
        public const string getFDbank = "sp_FDMgetBank";

        public const string SingleReceiptApprove = "SP_SingleReceipt_DbOperationNew";

        public const string GETREFNODETAILS = "SP_GETREFNODETAILS";
        public const string ReceptApprove = "SP_PBC172CPMNT_DBOperations";
        public const string GETSGLBALANCE = "SP_GETSGLBALANCE";
        public const string CHECKTRANEXIST = "SP_CHECKTRANEXIST";
        public const string GETCURRENCYBYTYPE = "SPBACKOFF_GETCURRENCYBYTYPE";


        public const string CashierBalEntry = "PBC311FCLC_DbOperations";
        public const string BulkTranFetchRetrivePopup = "sp_PBC196_FetchBulkTransDetails";
        public const string BulkTranFetchRetrive = "sp_PBC196_FetchBulkTrans";
        public const string BulkTranFetchGrid = "sp_PBC196_FetchGrid";
        public const string GETTOCASHIER = "SP_GETTOCASHIER";
        public const string GetToCashierRef = "SP_PBC192TLTRM_GetCashierRef";
        public const string BulkTransferProcess = "sp_PBC196_InsertBLTRM";
        public const string GetBalQtyBulk = "GetBalQty_Bulk";
        public const string ApproveBLTRM = "sp_PBC196_ApproveBLTRM";
        public const string TLRPOSITIONretrive = "TLRPOSITION";
        /// <summary>
        /// The sp_PBC192_ names here and the SP_PBC192TLTRM_ names (GetToCashierRef,
        /// TillreceiptDBOperations) share a number but not a stem or prefix case, so a search for
        /// one form will miss the other.
        /// </summary>
        public const string TellierTransferOperation = "sp_PBC192_InsertTLTRMD";
        public const string TellierTransferRetrive = "sp_PBC192_FetchTranToTill";
        public const string TellierTransferRetrivePopup = "sp_PBC192_FetchTranToTillDetail";
        public const string ApproveTLTRMD = "sp_PBC192_ApproveTLTRMD";
        public const string Bulkreceiptapprove = "SP_PBC196BLTRM_DBOperations";

        public const string FetchBulkToTillRef = "sp_PBC192_FetchBulkToTillRef";
        public const string TillreceiptDBOperations = "SP_PBC192TLTRM_DBOperations";
        public const string BulckTTRetrivePopup = "";
        public const string BulckTTRetrive = "SP_GETTRANSBYREM";
        public const string BulkReceiptDbOperation = "SP_BulkReceipt_DbOperation";

        public const string FAmasterDetails = "SP_PBC217FAM_FAmasterDetails";
        public const string FAMProcedures = "sp_PBC217FAMProcedures";
        public const string GetFAmasterRrtrive = "sp_GetFAmasterRrtrive";
        public const string GetAssetGroup = "SP_GetAssetGroup";
        public const string FAGroupProcess = "sp_PBC216FAGProcedures";
        public const string GetAssetGroupByCode = "SP_GetAssetGroupByCode";
        
        public const string GetFAJournelVoucherDetails = "SP_GetFAJournelVoucherDetails";
        public const string FAJVprocess = "sp_PBC218DEPJVMProcedures";
        public const string GetFAJVrefNo = "sp_GetFAJVrefNo";
        public const string GetFAJournelVoucherDetailsByRef = "SP_GetFAJournelVoucherDetailsByRef";
        public const string GetFAWriteOffRef = "SP_GetFAWriteOffRef";
        public const string FAWORetrive = "SP_FAWORetrive";

        public const string FAWriteOffProcess = "sp_PBC219FAWOFProcedures";
        /// <summary>
        /// FAWOFFAssetNo here and FAsaleAssetNo in the next block both use the SP_PBC217FAM_ stem
        /// of FAmasterDetails, not the PBC219 stem of their own block's process names.
        /// </summary>
        public const string FAWOFFAssetNo = "SP_PBC217FAM_FAWOFFAssetNo";

        public const string FASaleRetrivePopup = "sp_FASaleRetrivePopup";
        public const string FASaleRetrive = "SP_FASaleRetrive";
        public const string FASaleProcess = "sp_PBC219FASALProcedures";
        public const string FAsaleAssetNo = "SP_PBC217FAM_FAsaleAssetNo";

        /// <summary>
        /// These two also use their own text as their member name, so renaming either member must
        /// leave the value as is. BUDAnalysis below shares the PBC263IEBUD stem of
        /// IEBudgetingRetrive instead.
        /// </summary>
        public const string PBC264RMBUD_Fetch = "PBC264RMBUD_Fetch";
        public const string PBC264RMBUD_INSERT = "PBC264RMBUD_INSERT";
        public const string BUDAnalysis = "PBC263IEBUD_BUDAnalysis";

        public const string CHECKCUSTLOGIN = "SPMON_REM_VALIDATECUSTOMER";

        //Reports
        public const string FETCHTTREGRPT = "sp_PBC147_FetchTTRegisterRpt";

        public const string FETCHTTPOREGRPT = "sp_PBC159POM_RptTTPORegister";

        public const string FETCHTTREFRPT = "sp_PBC162_FetchRefundRpt";

        public const string FETCHTTSTPRPT = "sp_PBC161_FetchTTStopRptl";
        /// <summary>
        /// Report names in this section mix sp_ values with unprefixed ones such as
        /// Remittance_Advice and RPTTTDealREG, so none of them can be assumed to follow the sp_PBC
        /// pattern.
        /// </summary>
        public const string FETCHPOFRPT = "Remittance_Advice";

        public const string FETCHSPRATERPT = "sp_PBC147_FetchTTSpecRateAppRpt";

        public const string FETCHTTDLRPT = "RPTTTDealREG";

        public const string FETCHBRNDLRPT = "RPTBrnchDealREG";

        public const string FETCHCSHCHQRCPTRPT = "SP_ReceivedChequeRegister_Report";
        public const string FETCHCARDTXNRPT = "PBC147RM_PBC269XPS_Cardwise_Details";
        public const string FETCHIDTXNRPT = "PBC147RM_PBC269XPS_IDwise_Details";
        public const string FETCHRBTXNRPT = "RemBen_Trans_Srch";

        public const string FETCHFCCURRTXNRPT = "sp_RPTFCPurchaseSaleCurrencyWise";

        public const string FETCHUNPVRVJVRPT = "RPT_interBrnchRes";
        public const string FETCHFARPT = "PBC217FAM_RptFAMDepreciationReg";
        public const string FETCHFAJVRPT = "FixedAssetJV";
       
        public const string FETCHCREDITRPT = "SP_CreditCardPayement_Rpt";

        /// <summary>
        /// The report names below vary widely: SP_ and sp_ prefixes, a Win_ prefix, bare PBC
        /// numbers and plain words like control_Acc_Report. Each must be copied exactly as given.
        /// </summary>
        public const string FETCHREGRPT = "PBC112RM_Region_Report";
        public const string FETCHCOURPT = "PBC113COU_Crystal";
        public const string FETCHSTRPT = "SP_PBC114ST_State_Report";
        public const string FETCHDISRPT = "SP_PBC115DST_District_Report";
        public const string FETCHCITYRPT = "SP_PBC116CT_City_Report";
        public const string FETCHBNKRPT = "Win_PBC124BD";
        public const string FETCHDRRPT = "PBC125Retrive_Crystal";
        public const string FETCHENTITY = "SP_ENTITYRPT";
        public const string FETCHUSER = "SP_USERRPT";
        public const string FETCHUG = "SP_USERGROUPRPT";
        public const string FETCHDRLT = "sp_DRAWEELIMITRPT";
        public const string FETCHINTF = "SP_INTERFACERPT";
        public const string FETCHBENEBNK = "PBC126_FetchBenfBankRpt";
        public const string FETCHBLKNM = "PBC158BLNM_Crystal";
        public const string FETCHBLKWRD = "SP_BLCKWRDRPT";
        public const string FETCHCURRRPT = "SP_CURRENCYRPT";
        public const string FETCHPOTRPT = "SP_POTRPT";
        public const string FETCHSOIRPT = "SP_SOIRPT";
        public const string FETCHCTRLACCRPT = "control_Acc_Report";
        public const string FETCHBBRRPT = "PBC127BBR_Retrivecrystal";
        public const string FETCHUGDRPT = "SP_PBC109UGD_UGD_Report";
        public const string FETCHPRDRPT = "SP_PBC142PDT_Product_Report";
        public const string FETCHREMRPT = "SP_PBC143REM_FetchRecords1";
        public const string FETCHBENRPT = "SP_PBC144BENE_FetchRPT";
        public const string FETCHCHQSRPT = "SP_PBC139CHQ_Cheque_Report";
        public const string FETCHCHRTRPT = "PBC138COA5_RptProcedure";
        public const string FETCHCHRTDTRPT = "PBC138COA5_DetailRptProcedure";
        public const string FETCHCUSTRPT = "SPBACKOFF_RPTCUSTREGRPT";

     
       
        public const int CompCode = 100;
        //Test Key
        public const string FetchFixNo = "SP_PBC328YKPREFX_Operation";
        public const string FetchBank = "SP_GETTESTKEYBANK";
        public const string FetchPrefix = "SP_PBC321YKF_FETCHDET1";
        /// <summary>
        /// FetchPrefix and UpdatePrefix differ only by the trailing 1 on FetchPrefix's value
        /// (SP_PBC321YKF_FETCHDET1 against SP_PBC321YKF_FETCHDET), so only the member names tell
        /// them apart.
        /// </summary>
        public const string UpdatePrefix = "SP_PBC321YKF_FETCHDET";
        public const string FetchFixMonth = "SP_PBC322YKM_FETCHDET";
        public const string FetchFixDay = "SP_PBC326YKDY_FETCHDET";
        public const string FetchFixDate = "SP_PBC324YKD_FETCHDET";
        public const string FetchFixCurrency = "SP_PBC327YKCUR_FETCHDET";
        /// <summary>
        /// FetchFixAmount and FetchUpdatePrefix drop the SP_ prefix that the surrounding fetch
        /// names have.
        /// </summary>
        public const string FetchFixAmount = "PBC331YKA_FETCHDET";
        public const string FetchUpdatePrefix = "PBC333YKFC_OPERATIONS";
        public const string SelectTestKey = "SP_PBC329YKSEL_Operation"; //To select keys
        public const string GetTestkeyPORefNo = "SP_TESTKEYPREFNO";
        public const string GetTestkeyPORefBank = "SP_GETTESTPOREFBANK";
        /// <summary>
        /// GenerateTestKey and TestKeyRetrievepopup share the PBC330YKG_ stem without an SP_
        /// prefix, while the other test key names here use SP_.
        /// </summary>
        public const string GenerateTestKey = "PBC330YKG_FETCHDET";
        public const string GetTestKeyCurr = "SP_GETGENTESTKEYCURR";
        public const string GetPORefNoDEt = "SP_GETTESTPOREFDET";
        public const string TestKeyRetrievepopup = "PBC330YKG_Retrievepopup";
        public const string TestBnkCurry = "SP_GETTESTBANKCURRENCY";

        //cost center
        public const string YRBUDSP1 = "YRBUDSP1";
        public const string BUDGETSP = "BUDGETSP";

        //Chart Of Account
        public const string GetLevelOne = "sp_GetChartOfAccLvlOne";
        public const string GetLevelTwo = "sp_GetChartOfAccLvlTwo";
        public const string GetLevelThree = "sp_GetChartOfAccLvlThree";
        public const string GetLevelFour = "sp_GetChartOfAccLvlFour";
        public const string GetLevelFive = "sp_GetChartOfAccLvlFive";
        public const string GetChartOfAccGridRetrive = "Sp_GetChartOfAccGridRetrive";
        /// <summary>
        /// Each level has a getter and an operations name, and the number in the operations value
        /// follows the level. Level one uses sp_PBC134ProceduresCOA1, and each step up adds one to
        /// both numbers, so level five uses sp_PBC138ProceduresCOA5. A caller choosing by level
        /// must keep GetLevelN and LevelNOperations in step.
        /// </summary>
        public const string LevelOneOperations = "sp_PBC134ProceduresCOA1";
        public const string LevelTwoOperations = "sp_PBC135ProceduresCOA2";
        public const string LevelThreeOperations = "sp_PBC136ProceduresCOA3";
        public const string LevelFourOperations = "sp_PBC137ProceduresCOA4";
        public const string LevelFiveOperations = "sp_PBC138ProceduresCOA5";

        /// <summary>
        /// All four values here equal their member names, and PBC237RECOM_MATCHDETAILS_RETRIEVE and
        /// PBC237RECOM_MATCHDETAILS_REPORT differ only in the last word.
        /// </summary>
        public const string PBC237RECOM_MATCHDETAILS_RETRIEVE = "PBC237RECOM_MATCHDETAILS_RETRIEVE";
        public const string PBC240RECOMATCHNO_RETRIEVE = "PBC240RECOMATCHNO_RETRIEVE";
        public const string PBC237RECOM_MATCHDETAILS_REPORT = "PBC237RECOM_MATCHDETAILS_REPORT";
        public const string MatchedEntryBank = "MatchedEntryBank";

        public const string BenePopupRetrive = "sp_PBC143REM_IRfetch";
        public const string BenePopupRetriveFetch = "SP_FetchIRBene";

        public const string IRProcess = "Sp_PBC164IR_InwardRemittance";
        public const string GetIrAgent = "Sp_PBC266EXM_Getagent";
        public const string IRRETRIVE = "SP_PBC164IR_RetriveOne";
        /// <summary>
        /// IRsettlRETRIVE ends in RetriveOne1 on the PBC166IRST stem, while its popup uses
        /// PBC166IR_Retrive, so the two settlement names are not a suffix apart.
        /// </summary>
        public const string IRsettlRETRIVE = "SP_PBC166IRST_RetriveOne1";
        public const string IRsettlRETRIVEpopup = "SP_PBC166IR_Retrive";
        /// <summary>
        /// IRrefRETRIVE has exactly the same text as IRRETRIVE two lines up, and editing one
        /// constant does not change the other.
        /// </summary>
        public const string IRrefRETRIVE = "SP_PBC164IR_RetriveOne";
        public const string IRrefRETRIVEpopup = "SP_PBC164IR_TransRetrive_1";
        public const string IRemitRetrieval = "IRemit_Retrieval";

        // CRM
        public const string CRMOperations = "SP_CRM_Operations";
        public const string FetchCRM = "PBC281FetchCRM";
        public const string FetchCRMresponce = "PBC281FetchCRMresponce";
        
        // SF Process
        public const string SFgetSchool = "SP_GETSChool_SF";
        /// <summary>
        /// The three school names end in _SF, while SchoolFeeOperation and getSchoolFeeStructure
        /// below use PBC956 and PBC958 stems instead.
        /// </summary>
        public const string SFretrive = "SP_BindFees_SF";
        public const string SFretrivePopup = "SP_GETSChoolPOPUP_SF";

        // PBC-956 
        public const string SchoolFeeOperation = "SP_PBC956_SchoolFee";

        // School Fees Assessment PBC-958   
        public const string getSchoolFeeStructure = "Sp_PBC958getAPPLfee";

        // OB- Major-4 OB- Bill Generation - PBC-962        
        public const string BillProdRegOperations = "PBC962_Operations";
        public const string BillProdRegRetrivePopup = "PBC962_RetrivePopup";
        public const string BillProdRegRetrive = "PBC962_Retrive";       
        /// <summary>
        /// Several values in this bill group begin with a digit rather than a letter or prefix
        /// (143REM_, 964BLTAN_, 965BLCAN_). BLCANOperations uses 965 while BillCancelRetrivePopup
        /// uses PBC964.
        /// </summary>
        public const string CustRetrivePopup = "143REM_CustRetrivePopup";

        public const string CustBillRegOperations = "PBC963_Operations";
        public const string GetBillRegCustomer = "143REM_GetBillRegCust";
        public const string GetBillProduct = "PBC962_GetProduct";
        public const string CheckPRDTShortname = "PBC963_CHKshortNME";

        public const string BillCancelRetrivePopup = "PBC964_BillCancelRetrivePopup";
        public const string GetBILLTrans = "964BLTAN_GetTrans";
        public const string BLCANOperations = "965BLCAN_Operations";

        #region "PBC967 Charge/Stamp Variation  "
        /// <summary>
        /// ChargeVariOperations and ChargeVariRetrive share the PBC967CHVAR_ stem with no SP_
        /// prefix and differ in suffix case (_Operations versus _retrive). The enclosing region,
        /// like the others in this file, has no effect on the compiled values.
        /// </summary>
        public const string ChargeVariOperations = "PBC967CHVAR_Operations";
        public const string ChargeVariRetrive = "PBC967CHVAR_retrive";
        #endregion
    }
}
