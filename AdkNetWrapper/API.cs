/*
 * Declares compile-time numeric codes on the partial Api class. Table ids come first, then one
 * field-id set per table, each bounded by a FIRST and a LAST alias, then register ids and two
 * status-code families. The file holds no methods and no state; callers and the other parts of Api
 * read the values as Api.NAME. Every field set restarts at zero, so the same number names a
 * different field in each set, and the table id decides which set applies. Because these are
 * const, each value is compiled into every caller, so changing one means rebuilding everything
 * that uses it.
 */
namespace AdkNetWrapper
{
    public partial class Api
    {
        // --- Constant Definitions ---

        public const short ADKI_ADMIN2000 = 1;
        /// <summary>
        /// The four ADKI codes, counting ADKI_ADMIN2000 just above, are typed short while every
        /// other constant in the file is int. They widen silently into int parameters, but an int
        /// expression needs an explicit cast to be stored back into a short. The values run 1, 2,
        /// 3, 5 and no name uses 4. Code that indexes an array by these values, or loops over them
        /// as if they were consecutive, must allow for the hole at 4.
        /// </summary>
        public const short ADKI_ADMIN1000 = 2;
        public const short ADKI_ADMIN500 = 3;
        public const short ADKI_ADMIN200 = 5;

        /// <summary>
        /// Table ids are unique within this block. They run 0 through 39, then resume at 51, so 40
        /// through 50 carry no name. A lookup array indexed by table id therefore needs 91 slots,
        /// 11 of them unused, unless a dictionary is used instead. Head and row tables always come
        /// as adjacent pairs with the row id one above the head id: ORDER 2/3, OFFER 4/5, INVOICE
        /// 6/7, SUPPLIER_INVOICE 8/9, BOOKING 32/33, DELIVERY_NOTE 51/52, PACKAGE 53/54,
        /// IMP_PACKAGE 55/56, VERIFICATION 65/66, AGREEMENT 74/75.
        /// </summary>
        public const int ADK_DB_CUSTOMER = 0;
        public const int ADK_DB_ARTICLE = 1;
        public const int ADK_DB_ORDER_HEAD = 2;
        public const int ADK_DB_ORDER_ROW = 3;
        public const int ADK_DB_OFFER_HEAD = 4;
        public const int ADK_DB_OFFER_ROW = 5;
        public const int ADK_DB_INVOICE_HEAD = 6;
        public const int ADK_DB_INVOICE_ROW = 7;
        public const int ADK_DB_SUPPLIER_INVOICE_HEAD = 8;
        public const int ADK_DB_SUPPLIER_INVOICE_ROW = 9;
        public const int ADK_DB_PROJECT = 10;
        public const int ADK_DB_ACCOUNT = 11;
        public const int ADK_DB_SUPPLIER = 12;
        /// <summary>
        /// Ids 13 through 26, except 21, belong to CODE_OF_ lookup tables. Each has a small field
        /// set further down whose first field is a code or key, followed by TEXT or a name and then
        /// TIMESTAMP. Id 21 is DISCOUNT_AGREEMENT, which has no CODE_OF_ prefix here, although its
        /// field set ADK_DISCOUNT_AGREEMENT_ also starts with a CODE field.
        /// </summary>
        public const int ADK_DB_CODE_OF_TERMS_OF_DELIVERY = 13;
        public const int ADK_DB_CODE_OF_WAY_OF_DELIVERY = 14;
        public const int ADK_DB_CODE_OF_TERMS_OF_PAYMENT = 15;
        public const int ADK_DB_CODE_OF_LANGUAGE = 16;
        public const int ADK_DB_CODE_OF_CURRENCY = 17;
        public const int ADK_DB_CODE_OF_CUSTOMER_CATEGORY = 18;
        public const int ADK_DB_CODE_OF_DISTRICT = 19;
        public const int ADK_DB_CODE_OF_SELLER = 20;
        public const int ADK_DB_DISCOUNT_AGREEMENT = 21;
        public const int ADK_DB_CODE_OF_ARTICLE_GROUP = 22;
        public const int ADK_DB_CODE_OF_ARTICLE_ACCOUNT = 23;
        public const int ADK_DB_CODE_OF_UNIT = 24;
        public const int ADK_DB_CODE_OF_PROFIT_CENTRE = 25;
        public const int ADK_DB_CODE_OF_PRICE_LIST = 26;
        /// <summary>
        /// Three parameter tables sit far apart: PRM at 27, PRM2 at 58 and PRM3 at 84. Each has its
        /// own field set, ADK_PRM_, ADK_PRM2_ and ADK_PRM3_, and all three restart at zero.
        /// ADK_PRM_NAME and ADK_PRM2_VAT1 are therefore both 0, and choosing the table id is what
        /// decides which of them a field id of 0 means.
        /// </summary>
        public const int ADK_DB_PRM = 27;
        public const int ADK_DB_INVENTORY_ARTICLE = 28;
        public const int ADK_DB_MANUAL_DELIVERY_IN = 29;
        public const int ADK_DB_MANUAL_DELIVERY_OUT = 30;
        public const int ADK_DB_DISPATCHER = 31;
        public const int ADK_DB_BOOKING_HEAD = 32;
        public const int ADK_DB_BOOKING_ROW = 33;
        public const int ADK_DB_CODE_OF_CUSTOMER_DISCOUNT_ROW = 34;
        public const int ADK_DB_CODE_OF_ARTICLE_PARCEL = 35;
        public const int ADK_DB_CODE_OF_ARTICLE_NAME = 36;
        public const int ADK_DB_PRICE = 37;
        public const int ADK_DB_ARTICLE_PURCHASE_PRICE = 38;
        public const int ADK_DB_CODE_OF_WAY_OF_PAYMENT = 39;
        /// <summary>
        /// Numbering resumes here at 51 after the unnamed range 40 to 50. The field set for this
        /// head table is the ADK_DELIVERY_NOTE_ block, without the _HEAD part of the table name.
        /// Searching for the table name alone will not find its field ids.
        /// </summary>
        public const int ADK_DB_DELIVERY_NOTE_HEAD = 51;
        public const int ADK_DB_DELIVERY_NOTE_ROW = 52;
        public const int ADK_DB_PACKAGE_HEAD = 53;
        public const int ADK_DB_PACKAGE_ROW = 54;
        public const int ADK_DB_IMP_PACKAGE_HEAD = 55;
        public const int ADK_DB_IMP_PACKAGE_ROW = 56;
        /// <summary>
        /// The field set for this table is the ADK_DELIVERY_ block, which starts with
        /// CUSTOMER_NUMBER, not a set prefixed ADK_DELIVERY_ADDRESS_. Table names and field-set
        /// prefixes do not always match. The same holds for BOOKING_HEAD, whose set is
        /// ADK_BOOKING_, and for CONTACT, whose set is ADK_CONTACTS_.
        /// </summary>
        public const int ADK_DB_DELIVERY_ADDRESS = 57;
        public const int ADK_DB_PRM2 = 58;
        public const int ADK_DB_CODE_OF_YOUR_REF_CUSTOMER = 59;
        public const int ADK_DB_CODE_OF_YOUR_REF_SUPPLIER = 60;
        public const int ADK_DB_CODE_OF_COUNTRY_CODE = 61;
        /// <summary>
        /// The customer payment (62) and supplier payment (64) tables have the adjustment-code
        /// table (63) between them. Their field sets are ADK_CUSTOMERPAYMENT_,
        /// ADK_CODE_OF_ADJUSTMENT_CODE_ and ADK_SUPPLIERPAYMENT_, and the error codes from 401 up
        /// carry matching CUSTOMERPAYMENT names.
        /// </summary>
        public const int ADK_DB_CUSTOMERPAYMENT = 62;
        public const int ADK_DB_CODE_OF_ADJUSTMENT_CODE = 63;
        public const int ADK_DB_SUPPLIERPAYMENT = 64;
        /// <summary>
        /// The verification head and row tables (65, 66) relate by name to three more tables
        /// declared later: VERIFICATION_SERIES at 78, BOOKKEEPINGHIST at 79 and
        /// VERIFICATION_ATTACHMENT at 89. Every one of those field sets carries a series field
        /// spelled VER_SERIE, while the customer payment set spells it VER_SERIES.
        /// </summary>
        public const int ADK_DB_VERIFICATION_HEAD = 65;
        public const int ADK_DB_VERIFICATION_ROW = 66;
        public const int ADK_DB_CODE_OF_BOOKINGYEAR = 67;
        public const int ADK_DB_CODE_OF_DISCOUNT_CODE = 68;
        /// <summary>
        /// The contact table uses the plural field prefix ADK_CONTACTS_. The contact-title table at
        /// 70 is plural in the table name but singular in its field prefix,
        /// ADK_CODE_OF_CONTACT_TITLE_. The group tables at 71 and 72 keep GROUPS and GROUP_CONTACTS
        /// in both names.
        /// </summary>
        public const int ADK_DB_CONTACT = 69;
        public const int ADK_DB_CODE_OF_CONTACT_TITLES = 70;
        public const int ADK_DB_CODE_OF_CONTACT_GROUPS = 71;
        public const int ADK_DB_CODE_OF_CONTACT_GROUP_CONTACTS = 72;
        /// <summary>
        /// Four table ids carry the TAX_REDUCTION prefix: 73, 76 (ORDER), 77 (AVTAL) and 90
        /// (OFFER). The file declares only one field set with that prefix, ADK_TAX_REDUCTION_, plus
        /// the separate ADK_TAX_REDUCTION_TYPES_ set for table 83.
        /// </summary>
        public const int ADK_DB_TAX_REDUCTION = 73;
        public const int ADK_DB_AGREEMENT_HEAD = 74;
        public const int ADK_DB_AGREEMENT_ROW = 75;
        public const int ADK_DB_TAX_REDUCTION_ORDER = 76;
        public const int ADK_DB_TAX_REDUCTION_AVTAL = 77;
        public const int ADK_DB_VERIFICATION_SERIES = 78;
        public const int ADK_DB_BOOKKEEPINGHIST = 79;
        public const int ADK_DB_PERIODIC_ADJUSTMENT = 80;
        public const int ADK_DB_CUSTOMER_ARTICLE = 81;
        public const int ADK_DB_ATTACHMENT_INFO = 82;
        public const int ADK_DB_TAX_REDUCTION_TYPES = 83;
        public const int ADK_DB_PRM3 = 84;
        public const int ADK_DB_PR_TEMPLATE = 85;
        public const int ADK_DB_VAT_PERCENTAGE = 86;
        public const int ADK_DB_CODE_OF_ARTICLE_VAT = 87;
        public const int ADK_DB_ATTACHMENT = 88;
        public const int ADK_DB_VERIFICATION_ATTACHMENT = 89;
        /// <summary>
        /// At 90 this is the highest table id. Unlike the field sets, the table-id block has no
        /// LAST alias, so code that sizes a table by highest id plus one (91 here) has to be
        /// updated by hand whenever a higher id is added.
        /// </summary>
        public const int ADK_DB_TAX_REDUCTION_OFFER = 90;

        /// <summary>
        /// ADK_CUSTOMER_FIRST and ADK_CUSTOMER_LAST bound the customer field ids and share their
        /// values with the first and last named fields (0 and 150). A C# switch cannot hold both
        /// names of such a pair as case labels, because duplicate constant labels do not compile. A
        /// loop from FIRST to LAST inclusive visits 151 ids, but only 149 have names, because 72
        /// and 73 are never used. Every field set below follows the same FIRST/LAST pattern.
        /// </summary>
        public const int ADK_CUSTOMER_FIRST = 0;
        public const int ADK_CUSTOMER_NUMBER = 0;
        /// <summary>
        /// Ids 0 through 11 coincide by name with the supplier set: NUMBER 0, NAME 1, SHORT_NAME 2,
        /// MAILING_ADDRESS 3 and so on through FAX 11. From 12 on the two sets diverge, with
        /// DELIVERY_NAME 12 here and REFERENCE 12 there. Code shared between customers and
        /// suppliers can reuse ids only up to 11.
        /// </summary>
        public const int ADK_CUSTOMER_NAME = 1;
        public const int ADK_CUSTOMER_SHORT_NAME = 2;
        public const int ADK_CUSTOMER_MAILING_ADDRESS = 3;
        public const int ADK_CUSTOMER_MAILING_ADDRESS2 = 4;
        public const int ADK_CUSTOMER_VISITING_ADDRESS = 5;
        public const int ADK_CUSTOMER_ZIPCODE = 6;
        public const int ADK_CUSTOMER_CITY = 7;
        public const int ADK_CUSTOMER_COUNTRY = 8;
        public const int ADK_CUSTOMER_TELEPHONE = 9;
        public const int ADK_CUSTOMER_TELEPHONE2 = 10;
        public const int ADK_CUSTOMER_FAX = 11;
        /// <summary>
        /// The delivery block mirrors the postal block above but not at one fixed offset.
        /// DELIVERY_NAME 12 is NAME 1 plus 11, because SHORT_NAME 2 has no delivery twin. From the
        /// address on the offset is 10: MAILING_ADDRESS 3 gives DELIVERY_ADDRESS 13, and FAX 11
        /// gives DELIVERY_FAX 21.
        /// </summary>
        public const int ADK_CUSTOMER_DELIVERY_NAME = 12;
        public const int ADK_CUSTOMER_DELIVERY_ADDRESS = 13;
        public const int ADK_CUSTOMER_DELIVERY_ADDRESS2 = 14;
        public const int ADK_CUSTOMER_DELIVERY_VISITING_ADDRESS = 15;
        public const int ADK_CUSTOMER_DELIVERY_ZIPCODE = 16;
        public const int ADK_CUSTOMER_DELIVERY_CITY = 17;
        public const int ADK_CUSTOMER_DELIVERY_COUNTRY = 18;
        public const int ADK_CUSTOMER_DELIVERY_TELEPHONE = 19;
        public const int ADK_CUSTOMER_DELIVERY_TELEPHONE2 = 20;
        public const int ADK_CUSTOMER_DELIVERY_FAX = 21;
        public const int ADK_CUSTOMER_REFERENCE = 22;
        /// <summary>
        /// BGIRO (23) comes before PGIRO (24) here and in the supplier set (17, 18). The supplier
        /// invoice head has PGIRO 3 before BGIRO 5, and the supplier payment set has PGIRO 43
        /// before BGIRO 44. The order of this pair is not consistent across sets, so it cannot be
        /// carried from one set to another.
        /// </summary>
        public const int ADK_CUSTOMER_BGIRO = 23;
        public const int ADK_CUSTOMER_PGIRO = 24;
        public const int ADK_CUSTOMER_ORGANISATION_NUMBER = 25;
        /// <summary>
        /// Category, district and seller hold codes that refer to the CODE_OF_CUSTOMER_CATEGORY
        /// (18), CODE_OF_DISTRICT (19) and CODE_OF_SELLER (20) tables by name. The error codes
        /// ADKE_CUSTOMER_INVALID_KUNDKAT 37, _DISTRIKT 38 and _SELLER 39 carry matching names.
        /// </summary>
        public const int ADK_CUSTOMER_CATEGORY = 26;
        public const int ADK_CUSTOMER_DISTRICT = 27;
        public const int ADK_CUSTOMER_SELLER = 28;
        public const int ADK_CUSTOMER_CODE_OF_TERMS_OF_DELIVERY = 29;
        public const int ADK_CUSTOMER_CODE_OF_TERMS_OF_PAYMENT = 30;
        public const int ADK_CUSTOMER_CODE_OF_WAY_OF_DELIVERY = 31;
        public const int ADK_CUSTOMER_REMINDER = 32;
        public const int ADK_CUSTOMER_DEMAND_FEE = 33;
        public const int ADK_CUSTOMER_INTEREST_INVOICE = 34;
        public const int ADK_CUSTOMER_DISPATCH_FEE = 35;
        public const int ADK_CUSTOMER_CARGO_FEE = 36;
        public const int ADK_CUSTOMER_CODE_OF_CURRENCY = 37;
        public const int ADK_CUSTOMER_CODE_OF_LANGUAGE = 38;
        /// <summary>
        /// This field shares its name with the DISCOUNT_AGREEMENT table (21). The agreement set
        /// holds PRICE_LIST, INVOICE_DISCOUNT and ROW_DISCOUNT at 2 to 4, and this customer set
        /// holds the same three names at 43 to 45.
        /// </summary>
        public const int ADK_CUSTOMER_DISCOUNT_AGREEMENT = 39;
        public const int ADK_CUSTOMER_NOTE_OF_OUTSTANDING_ORDERS = 40;
        public const int ADK_CUSTOMER_EXPORT = 41;
        public const int ADK_CUSTOMER_LAST_INVOICE_DATE = 42;
        public const int ADK_CUSTOMER_PRICE_LIST = 43;
        public const int ADK_CUSTOMER_INVOICE_DISCOUNT = 44;
        public const int ADK_CUSTOMER_ROW_DISCOUNT = 45;
        public const int ADK_CUSTOMER_REMARK1 = 46;
        public const int ADK_CUSTOMER_REMARK2 = 47;
        public const int ADK_CUSTOMER_CREDIT_LIMIT = 48;
        /// <summary>
        /// Yearly statistics come in THIS_YEAR/LAST_YEAR pairs, with last year one above this year:
        /// turnover 49/50 and contribution margin 51/52. The contribution degree pair sits apart at
        /// 64/65.
        /// </summary>
        public const int ADK_CUSTOMER_ACCUMULATE_TURNOVER_THIS_YEAR = 49;
        public const int ADK_CUSTOMER_ACCUMULATE_TURNOVER_LAST_YEAR = 50;
        public const int ADK_CUSTOMER_CONTRIBUTION_MARGIN_THIS_YEAR = 51;
        public const int ADK_CUSTOMER_CONTRIBUTION_MARGIN_LAST_YEAR = 52;
        public const int ADK_CUSTOMER_CLAIM = 53;
        public const int ADK_CUSTOMER_AVERAGE_TIME_OF_PAYMENT_THIS_YEAR = 54;
        /// <summary>
        /// Each average-time-of-payment figure comes as a plain field and a _NO_P variant, paired
        /// by year: this year at 54 and 55, last year at 56 and 57. The _NO_P id is always the
        /// plain id plus one.
        /// </summary>
        public const int ADK_CUSTOMER_AVERAGE_TIME_OF_PAYMENT_THIS_YEAR_NO_P = 55;
        public const int ADK_CUSTOMER_AVERAGE_TIME_OF_PAYMENT_LAST_YEAR = 56;
        public const int ADK_CUSTOMER_AVERAGE_TIME_OF_PAYMENT_LAST_YEAR_NO_P = 57;
        public const int ADK_CUSTOMER_SORT_ORDER = 58;
        public const int ADK_CUSTOMER_VAT_NUMBER = 59;
        public const int ADK_CUSTOMER_SUMMARY_INVOICE = 60;
        public const int ADK_CUSTOMER_EU_CUSTOMER = 61;
        public const int ADK_CUSTOMER_EMAIL = 62;
        public const int ADK_CUSTOMER_DOCUMENT_PATH = 63;
        public const int ADK_CUSTOMER_CONTRIBUTION_DEGREE = 64;
        public const int ADK_CUSTOMER_CONTRIBUTION_DEGREE_LAST_YEAR = 65;
        /// <summary>
        /// LASTCHANGE at 66 and TIMESTAMP at 94 are separate fields with separate ids. Code that
        /// reads one must not assume it gets the other.
        /// </summary>
        public const int ADK_CUSTOMER_LASTCHANGE = 66;
        public const int ADK_CUSTOMER_DISPATCHER = 67;
        public const int ADK_CUSTOMER_EANLOC = 68;
        public const int ADK_CUSTOMER_DELIVERY_EANLOC = 69;
        /// <summary>
        /// CODE_OF_COUNTRY (70) sits beside the free-text COUNTRY (8) and is a second field, not an
        /// alias. Each delivery twin is its base id plus one: 69 for EANLOC 68, 71 for
        /// CODE_OF_COUNTRY 70 and, after the unused 72 and 73, 75 for TELEPHONE3 74.
        /// </summary>
        public const int ADK_CUSTOMER_CODE_OF_COUNTRY = 70;
        public const int ADK_CUSTOMER_DELIVERY_CODE_OF_COUNTRY = 71;
        /// <summary>
        /// Numbering jumps from 71 to 74 here. Ids 72 and 73 fall inside FIRST..LAST but have no
        /// name, so a loop over the whole range must expect two unnamed ids.
        /// </summary>
        public const int ADK_CUSTOMER_TELEPHONE3 = 74;
        public const int ADK_CUSTOMER_DELIVERY_TELEPHONE3 = 75;
        public const int ADK_CUSTOMER_ADDRESS_TO_BOOKING = 76;
        public const int ADK_CUSTOMER_WSCUSTOMER = 77;
        public const int ADK_CUSTOMER_BUILDSERVICE = 78;
        /// <summary>
        /// The EDI fields keep a fixed step: the three document flags at 79 to 81 have print
        /// options exactly three above them at 82 to 84, so EDI_CREDITINVOICE 81 maps to 84. The
        /// three receiver-id fields follow at 85 to 87.
        /// </summary>
        public const int ADK_CUSTOMER_EDI_ORDER = 79;
        public const int ADK_CUSTOMER_EDI_INVOICE = 80;
        public const int ADK_CUSTOMER_EDI_CREDITINVOICE = 81;
        public const int ADK_CUSTOMER_EDI_PRINTOPTION_ORDER = 82;
        public const int ADK_CUSTOMER_EDI_PRINTOPTION_INVOICE = 83;
        public const int ADK_CUSTOMER_EDI_PRINTOPTION_CREDITINVOICE = 84;
        public const int ADK_CUSTOMER_EDI_RECEIVER_ID_ORGNO = 85;
        public const int ADK_CUSTOMER_EDI_RECEIVER_ID_EAN = 86;
        public const int ADK_CUSTOMER_EDI_RECEIVER_ID_OTHER_ID = 87;
        public const int ADK_CUSTOMER_MOBILE_PHONE = 88;
        public const int ADK_CUSTOMER_ACCEPT_COMMERCIAL_EMAIL = 89;
        public const int ADK_CUSTOMER_ACCEPT_COMMERCIAL_SMS = 90;
        public const int ADK_CUSTOMER_NOTES = 91;
        public const int ADK_CUSTOMER_SIGN = 92;
        public const int ADK_CUSTOMER_IGNORE_ORGANISATION_NUMBER_CHECK = 93;
        /// <summary>
        /// TIMESTAMP sits mid-set at 94, with 56 more fields after it. Code that takes the last
        /// field id of a set to be its timestamp gets this set wrong, and several others are the
        /// same, for example article (75 of 79) and account (22 of 24).
        /// </summary>
        public const int ADK_CUSTOMER_TIMESTAMP = 94;
        public const int ADK_CUSTOMER_PROFIT_CENTRE = 95;
        public const int ADK_CUSTOMER_PROJECT = 96;
        /// <summary>
        /// Seven TYP/ID pairs follow, each with TYP on an odd id and ID one above it: REFOFF 97/98
        /// through REFKRV 109/110. The ID for any TYP is TYP plus one, for example REFFKT_TYP 105
        /// gives REFFKT_ID 106. The error codes ADKE_REFXXX_ID_NOT_ALLOWED (609) and
        /// ADKE_REFXXX_ID_REQUIRED (610) carry matching names.
        /// </summary>
        public const int ADK_CUSTOMER_REFOFF_TYP = 97;
        public const int ADK_CUSTOMER_REFOFF_ID = 98;
        public const int ADK_CUSTOMER_REFORD_TYP = 99;
        public const int ADK_CUSTOMER_REFORD_ID = 100;
        public const int ADK_CUSTOMER_REFFLJ_TYP = 101;
        public const int ADK_CUSTOMER_REFFLJ_ID = 102;
        public const int ADK_CUSTOMER_REFXORD_TYP = 103;
        public const int ADK_CUSTOMER_REFXORD_ID = 104;
        public const int ADK_CUSTOMER_REFFKT_TYP = 105;
        public const int ADK_CUSTOMER_REFFKT_ID = 106;
        public const int ADK_CUSTOMER_REFXFKT_TYP = 107;
        public const int ADK_CUSTOMER_REFXFKT_ID = 108;
        public const int ADK_CUSTOMER_REFKRV_TYP = 109;
        public const int ADK_CUSTOMER_REFKRV_ID = 110;
        public const int ADK_CUSTOMER_DELIVERY_ID = 111;
        public const int ADK_CUSTOMER_INACTIVE = 112;
        /// <summary>
        /// The PRINTOPTION ids (113 to 121) and COPY ids (122 to 130) list their documents in
        /// different orders, so no fixed offset links them. INVOICE is 113 and 122, a step of 9,
        /// but ORDER is 115 and 126, a step of 11. Each copy id must be picked by name.
        /// </summary>
        public const int ADK_CUSTOMER_PRINTOPTION_INVOICE = 113;
        public const int ADK_CUSTOMER_PRINTOPTION_INVOICE_EX = 114;
        public const int ADK_CUSTOMER_PRINTOPTION_ORDER = 115;
        public const int ADK_CUSTOMER_PRINTOPTION_ORDER_EX = 116;
        public const int ADK_CUSTOMER_PRINTOPTION_DELIVERYNOTE = 117;
        public const int ADK_CUSTOMER_PRINTOPTION_OFFER = 118;
        public const int ADK_CUSTOMER_PRINTOPTION_CREDITINVOICE = 119;
        public const int ADK_CUSTOMER_PRINTOPTION_INTERESTINVOICE = 120;
        public const int ADK_CUSTOMER_PRINTOPTION_CASH_INVOICE = 121;
        public const int ADK_CUSTOMER_COPY_INVOICE = 122;
        public const int ADK_CUSTOMER_COPY_INVOICE_EX = 123;
        public const int ADK_CUSTOMER_COPY_CREDITINVOICE = 124;
        public const int ADK_CUSTOMER_COPY_INTERESTINVOICE = 125;
        public const int ADK_CUSTOMER_COPY_ORDER = 126;
        public const int ADK_CUSTOMER_COPY_ORDER_EX = 127;
        public const int ADK_CUSTOMER_COPY_DELIVERYNOTE = 128;
        public const int ADK_CUSTOMER_COPY_OFFER = 129;
        public const int ADK_CUSTOMER_COPY_CASH_INVOICE = 130;
        public const int ADK_CUSTOMER_ELECTRONIC_REFERENCE = 131;
        public const int ADK_CUSTOMER_SERVICE_PROVIDER = 132;
        public const int ADK_CUSTOMER_AI_ID = 133;
        public const int ADK_CUSTOMER_TAX_REDUCTION_HOUSING_COOPERATIVE_IDENTITY_NUMBER = 134;
        public const int ADK_CUSTOMER_TAX_REDUCTION_DESCRIPTION_OF_PROPERTY = 135;
        public const int ADK_CUSTOMER_DEBT_ACCOUNT = 136;
        public const int ADK_CUSTOMER_INTRASTAT = 137;
        /// <summary>
        /// The TEMPLATE ids are split by two unrelated fields, OSS at 143 and KIVRA at 144. The
        /// invoice templates run 138 to 142, and the order, delivery-note and offer templates 145
        /// to 148. A range check from 138 to 148 would catch OSS and KIVRA too.
        /// </summary>
        public const int ADK_CUSTOMER_TEMPLATE_INVOICE = 138;
        public const int ADK_CUSTOMER_TEMPLATE_CREDIT_INVOICE = 139;
        public const int ADK_CUSTOMER_TEMPLATE_CASH_INVOICE = 140;
        public const int ADK_CUSTOMER_TEMPLATE_INTEREST_INVOICE = 141;
        public const int ADK_CUSTOMER_TEMPLATE_INVOICE_EX = 142;
        public const int ADK_CUSTOMER_OSS = 143;
        public const int ADK_CUSTOMER_KIVRA = 144;
        public const int ADK_CUSTOMER_TEMPLATE_ORDER = 145;
        public const int ADK_CUSTOMER_TEMPLATE_DELIVERYNOTE = 146;
        public const int ADK_CUSTOMER_TEMPLATE_ORDER_EX = 147;
        public const int ADK_CUSTOMER_TEMPLATE_OFFER = 148;
        public const int ADK_CUSTOMER_DELIVERY_VATNO = 149;
        public const int ADK_CUSTOMER_WWW = 150;
        /// <summary>
        /// LAST equals the highest named id, so it has to move whenever a field is appended. Loops
        /// bounded by LAST never reach a new id that lies above it.
        /// </summary>
        public const int ADK_CUSTOMER_LAST = 150;

        /// <summary>
        /// Article ids run 0 to 79 with 80 slots but 79 names, because 70 is never used. FIRST and
        /// LAST share values with NUMBER (0) and TRANSTYPE (79), so the two names of each pair
        /// cannot both be switch labels.
        /// </summary>
        public const int ADK_ARTICLE_FIRST = 0;
        public const int ADK_ARTICLE_NUMBER = 0;
        public const int ADK_ARTICLE_NAME = 1;
        public const int ADK_ARTICLE_NAME_X = 2;
        public const int ADK_ARTICLE_SHORT_NAME = 3;
        public const int ADK_ARTICLE_GROUP = 4;
        public const int ADK_ARTICLE_ACCOUNTING_CODE = 5;
        public const int ADK_ARTICLE_STOCK_GOODS = 6;
        public const int ADK_ARTICLE_UNIT_CODE = 7;
        public const int ADK_ARTICLE_SORT_ORDER = 8;
        /// <summary>
        /// Quantity fields for stock, reserved, order point, minimum, maximum and ordered sit
        /// together at 9 to 14. The derived DISPOSABLE_IN_STOCK is far away at 47.
        /// </summary>
        public const int ADK_ARTICLE_QUANTITY_IN_STOCK = 9;
        public const int ADK_ARTICLE_QUANTITY_RESERVED = 10;
        public const int ADK_ARTICLE_ORDER_POINT = 11;
        public const int ADK_ARTICLE_MINIMUM_ORDER = 12;
        public const int ADK_ARTICLE_MAXIMUM_ORDER = 13;
        public const int ADK_ARTICLE_ORDERED_QUANTITY = 14;
        public const int ADK_ARTICLE_TIME_OF_DELIVERY = 15;
        public const int ADK_ARTICLE_PLACE_IN_STOCK = 16;
        public const int ADK_ARTICLE_WEIGHT = 17;
        public const int ADK_ARTICLE_VOLUME = 18;
        public const int ADK_ARTICLE_SUPPLIER_NUMBER = 19;
        public const int ADK_ARTICLE_INVOICE_DATE = 20;
        public const int ADK_ARTICLE_INVENTORY_DATE = 21;
        public const int ADK_ARTICLE_INVENTORY_QUANTITY = 22;
        public const int ADK_ARTICLE_INVENTORY_DIFFERENCE = 23;
        public const int ADK_ARTICLE_INVENTORY_ACCUMULATE = 24;
        public const int ADK_ARTICLE_LAST_PURCHASE_PRICE = 25;
        public const int ADK_ARTICLE_NOTE_OF_OUTSTANDING_ARTICLES = 26;
        public const int ADK_ARTICLE_LAND_OF_ORIGIN = 27;
        public const int ADK_ARTICLE_EXPORT_CODE = 28;
        public const int ADK_ARTICLE_REMARK1 = 29;
        public const int ADK_ARTICLE_REMARK2 = 30;
        public const int ADK_ARTICLE_DOCUMENT_PATH = 31;
        /// <summary>
        /// The accumulated quantity and margin figures pair THIS_YEAR with LAST_YEAR one above:
        /// turnover 32/33, quantity 34/35, margin 36/37. The customer set spells the turnover name
        /// ACCUMULATE, and so does this set at 49 onward, while the fields here spell it
        /// ACCUMULATED. Searches must try both spellings.
        /// </summary>
        public const int ADK_ARTICLE_ACCUMULATED_TURNOVER_THIS_YEAR = 32;
        public const int ADK_ARTICLE_ACCUMULATED_TURNOVER_LAST_YEAR = 33;
        public const int ADK_ARTICLE_ACCUMULATED_QUANTITY_THIS_YEAR = 34;
        public const int ADK_ARTICLE_ACCUMULATED_QUANTITY_LAST_YEAR = 35;
        public const int ADK_ARTICLE_CONTRIBUTION_MARGIN_THIS_YEAR = 36;
        public const int ADK_ARTICLE_CONTRIBUTION_MARGIN_LAST_YEAR = 37;
        public const int ADK_ARTICLE_CLOSING_FLAG = 38;
        public const int ADK_ARTICLE_ESTIMATED_PURCHASE_PRICE = 39;
        public const int ADK_ARTICLE_ESTIMATED_CARGO_FEE = 40;
        public const int ADK_ARTICLE_ESTIMATED_OTHER = 41;
        public const int ADK_ARTICLE_STOCK_VALUE = 42;
        public const int ADK_ARTICLE_STOCK_VALUE_INACTIVE = 43;
        public const int ADK_ARTICLE_PRICE_LIST = 44;
        public const int ADK_ARTICLE_PRICE = 45;
        public const int ADK_ARTICLE_ESTIMATED_TOTAL_PURCHASE_PRICE = 46;
        public const int ADK_ARTICLE_DISPOSABLE_IN_STOCK = 47;
        public const int ADK_ARTICLE_TURNOVER_RATE = 48;
        /// <summary>
        /// From 49 to 60 the figures come in groups of four, always ordered PARCEL_THIS,
        /// TOTAL_THIS, PARCEL_LAST, TOTAL_LAST. The groups start at turnover 49, quantity 53 and
        /// margin 57, so a field is 49 + 4k + position. For example, quantity (k = 1) TOTAL_LAST
        /// (position 3) gives 56.
        /// </summary>
        public const int ADK_ARTICLE_ACCUMULATE_TURNOVER_PARCEL_THIS_YEAR = 49;
        public const int ADK_ARTICLE_ACCUMULATE_TURNOVER_TOTAL_THIS_YEAR = 50;
        public const int ADK_ARTICLE_ACCUMULATE_TURNOVER_PARCEL_LAST_YEAR = 51;
        public const int ADK_ARTICLE_ACCUMULATE_TURNOVER_TOTAL_LAST_YEAR = 52;
        public const int ADK_ARTICLE_ACCUMULATED_QUANTITY_PARCEL_THIS_YEAR = 53;
        public const int ADK_ARTICLE_ACCUMULATED_QUANTITY_TOTAL_THIS_YEAR = 54;
        public const int ADK_ARTICLE_ACCUMULATED_QUANTITY_PARCEL_LAST_YEAR = 55;
        public const int ADK_ARTICLE_ACCUMULATED_QUANTITY_TOTAL_LAST_YEAR = 56;
        public const int ADK_ARTICLE_CONTRIBUTION_MARGIN_PARCEL_THIS_YEAR = 57;
        public const int ADK_ARTICLE_CONTRIBUTION_MARGIN_TOTAL_THIS_YEAR = 58;
        public const int ADK_ARTICLE_CONTRIBUTION_MARGIN_PARCEL_LAST_YEAR = 59;
        public const int ADK_ARTICLE_CONTRIBUTION_MARGIN_TOTAL_LAST_YEAR = 60;
        /// <summary>
        /// Contribution degree uses six ids ordered as plain, PARCEL and TOTAL for this year (61 to
        /// 63), then the same for last year (64 to 66). That differs from the four-field grouping
        /// just above, so the arithmetic from that block does not carry over.
        /// </summary>
        public const int ADK_ARTICLE_CONTRIBUTION_DEGREE_THIS_YEAR = 61;
        public const int ADK_ARTICLE_CONTRIBUTION_DEGREE_PARCEL_THIS_YEAR = 62;
        public const int ADK_ARTICLE_CONTRIBUTION_DEGREE_TOTAL_THIS_YEAR = 63;
        public const int ADK_ARTICLE_CONTRIBUTION_DEGREE_LAST_YEAR = 64;
        public const int ADK_ARTICLE_CONTRIBUTION_DEGREE_PARCEL_LAST_YEAR = 65;
        public const int ADK_ARTICLE_CONTRIBUTION_DEGREE_TOTAL_LAST_YEAR = 66;
        public const int ADK_ARTICLE_BAR_CODE = 67;
        public const int ADK_ARTICLE_BAR_CODE_TYPE = 68;
        public const int ADK_ARTICLE_PARCEL = 69;
        /// <summary>
        /// Numbering jumps from PARCEL 69 to WEBSHOP 71, and no name uses 70.
        /// </summary>
        public const int ADK_ARTICLE_WEBSHOP = 71;
        public const int ADK_ARTICLE_IMAGE_PATH = 72;
        public const int ADK_ARTICLE_LAND_OF_ORIGIN_CODE = 73;
        public const int ADK_ARTICLE_TYPE_OF_ARTICLE = 74;
        /// <summary>
        /// TIMESTAMP is 75, yet four fields follow it up to TRANSTYPE 79. TAX_REDUCTION_TYPES_ID
        /// (77) shares its name with the tax-reduction types table (83) and with
        /// ADK_OOI_ROW_TAX_REDUCTION_TYPES_ID (50).
        /// </summary>
        public const int ADK_ARTICLE_TIMESTAMP = 75;
        public const int ADK_ARTICLE_INACTIVE = 76;
        public const int ADK_ARTICLE_TAX_REDUCTION_TYPES_ID = 77;
        public const int ADK_ARTICLE_NOTE = 78;
        public const int ADK_ARTICLE_TRANSTYPE = 79;
        public const int ADK_ARTICLE_LAST = 79;

        /// <summary>
        /// This head set has 157 slots from 0 to 156, of which 155 are named; 79 and 123 are never
        /// used. DOCUMENT_NUMBER takes 0 and shares it with FIRST.
        /// </summary>
        public const int ADK_OOI_HEAD_FIRST = 0;
        public const int ADK_OOI_HEAD_DOCUMENT_NUMBER = 0;
        /// <summary>
        /// The four connection numbers sit at 1 to 4, so connection n is id n. DOCUMENT_DATE1 and
        /// DOCUMENT_DATE2 follow at 8 and 9, while DOCUMENT_DATE3 sits far off at 118.
        /// </summary>
        public const int ADK_OOI_HEAD_DOCUMENT_CONNECTION_NUMBER1 = 1;
        public const int ADK_OOI_HEAD_DOCUMENT_CONNECTION_NUMBER2 = 2;
        public const int ADK_OOI_HEAD_DOCUMENT_CONNECTION_NUMBER3 = 3;
        public const int ADK_OOI_HEAD_DOCUMENT_CONNECTION_NUMBER4 = 4;
        public const int ADK_OOI_HEAD_DOCUMENT_NOT_DONE = 5;
        public const int ADK_OOI_HEAD_DOCUMENT_PRINTED = 6;
        public const int ADK_OOI_HEAD_DOCUMENT_CANCELLED = 7;
        public const int ADK_OOI_HEAD_DOCUMENT_DATE1 = 8;
        public const int ADK_OOI_HEAD_DOCUMENT_DATE2 = 9;
        /// <summary>
        /// The ORDER_ flags (10 to 12) and TYPE_OF_INVOICE (13) share this one head set. Fields for
        /// orders and for invoices take distinct ids within the set.
        /// </summary>
        public const int ADK_OOI_HEAD_ORDER_DELIVERED = 10;
        public const int ADK_OOI_HEAD_ORDER_PICK_PRINTED = 11;
        public const int ADK_OOI_HEAD_ORDER_DELIVERY_NOTE_PRINTED = 12;
        public const int ADK_OOI_HEAD_TYPE_OF_INVOICE = 13;
        public const int ADK_OOI_HEAD_CUSTOMER_NUMBER = 14;
        /// <summary>
        /// The postal and delivery address fields keep a uniform offset of 6: CUSTOMER_NAME 15
        /// gives DELIVERY_NAME 21, and COUNTRY 20 gives DELIVERY_COUNTRY 26. The agreement head
        /// keeps the same offset of 6 at lower numbers.
        /// </summary>
        public const int ADK_OOI_HEAD_CUSTOMER_NAME = 15;
        public const int ADK_OOI_HEAD_MAILING_ADDRESS1 = 16;
        public const int ADK_OOI_HEAD_MAILING_ADDRESS2 = 17;
        public const int ADK_OOI_HEAD_ZIPCODE = 18;
        public const int ADK_OOI_HEAD_CITY = 19;
        public const int ADK_OOI_HEAD_COUNTRY = 20;
        public const int ADK_OOI_HEAD_DELIVERY_NAME = 21;
        public const int ADK_OOI_HEAD_DELIVERY_MAILING_ADDRESS1 = 22;
        public const int ADK_OOI_HEAD_DELIVERY_MAILING_ADDRESS2 = 23;
        public const int ADK_OOI_HEAD_DELIVERY_ZIPCODE = 24;
        public const int ADK_OOI_HEAD_DELIVERY_CITY = 25;
        public const int ADK_OOI_HEAD_DELIVERY_COUNTRY = 26;
        public const int ADK_OOI_HEAD_CUSTOMER_REFERENCE_NAME = 27;
        public const int ADK_OOI_HEAD_CUSTOMER_ORDER_NUMBER = 28;
        public const int ADK_OOI_HEAD_CUSTOMER_REFERENCE_NUMBER = 29;
        public const int ADK_OOI_HEAD_OUR_REFERENCE_NAME = 30;
        public const int ADK_OOI_HEAD_DISTRICT_CODE = 31;
        public const int ADK_OOI_HEAD_SELLER_CODE = 32;
        public const int ADK_OOI_HEAD_CURRENCY_CODE = 33;
        public const int ADK_OOI_HEAD_LANGUAGE_CODE = 34;
        public const int ADK_OOI_HEAD_CURRENCY_RATE = 35;
        public const int ADK_OOI_HEAD_CURRENCY_UNIT = 36;
        public const int ADK_OOI_HEAD_REMINDER = 37;
        public const int ADK_OOI_HEAD_DEMAND_FEE = 38;
        public const int ADK_OOI_HEAD_INVOICE_INTEREST = 39;
        public const int ADK_OOI_HEAD_EXPORT = 40;
        public const int ADK_OOI_HEAD_INCLUDING_VAT = 41;
        public const int ADK_OOI_HEAD_DO_NOT_CREATE_BACKORDER = 42;
        public const int ADK_OOI_HEAD_LIST_OF_PRICE_CODE = 43;
        public const int ADK_OOI_HEAD_INVOICE_DISCOUNT = 44;
        public const int ADK_OOI_HEAD_CODE_OF_DISCOUNT = 45;
        public const int ADK_OOI_HEAD_CODE_OF_TERMS_OF_PAYMENT = 46;
        public const int ADK_OOI_HEAD_CODE_OF_TERMS_OF_DELIVERY = 47;
        public const int ADK_OOI_HEAD_CODE_OF_WAY_OF_DELIVERY = 48;
        public const int ADK_OOI_HEAD_TEXT1 = 49;
        public const int ADK_OOI_HEAD_TEXT2 = 50;
        public const int ADK_OOI_HEAD_TEXT3 = 51;
        /// <summary>
        /// The VAT fields follow fixed arithmetic for VAT index n from 1 to 4: SET_OF_VAT is 51+n,
        /// BASIS_OF_VAT is 65+n, AMOUNT_OF_VAT is 69+n and VATn_ACCOUNT is 80+n. For example, VAT3
        /// gives 54, 68, 72 and 83. The agreement head uses the same pattern with bases 37, 51, 55
        /// and 64.
        /// </summary>
        public const int ADK_OOI_HEAD_SET_OF_VAT1 = 52;
        public const int ADK_OOI_HEAD_SET_OF_VAT2 = 53;
        public const int ADK_OOI_HEAD_SET_OF_VAT3 = 54;
        public const int ADK_OOI_HEAD_SET_OF_VAT4 = 55;
        public const int ADK_OOI_HEAD_CARGO_AMOUNT = 56;
        public const int ADK_OOI_HEAD_CARGO_VAT_CODE = 57;
        public const int ADK_OOI_HEAD_DISPATCH_FEE = 58;
        public const int ADK_OOI_HEAD_VAT_CODE_DISPATCH_FEE = 59;
        public const int ADK_OOI_HEAD_ROUND_OFF = 60;
        public const int ADK_OOI_HEAD_TOTAL_AMOUNT = 61;
        public const int ADK_OOI_HEAD_BALANCE = 62;
        public const int ADK_OOI_HEAD_PROJECT_CODE = 63;
        public const int ADK_OOI_HEAD_PROFIT_CENTRE = 64;
        /// <summary>
        /// BASIS_OF_VAT has a fifth member, index 0, at 65. The SET_OF_VAT and AMOUNT_OF_VAT groups
        /// have no index 0, so a loop from 0 to 4 is valid only for the basis fields.
        /// </summary>
        public const int ADK_OOI_HEAD_BASIS_OF_VAT0 = 65;
        public const int ADK_OOI_HEAD_BASIS_OF_VAT1 = 66;
        public const int ADK_OOI_HEAD_BASIS_OF_VAT2 = 67;
        public const int ADK_OOI_HEAD_BASIS_OF_VAT3 = 68;
        public const int ADK_OOI_HEAD_BASIS_OF_VAT4 = 69;
        public const int ADK_OOI_HEAD_AMOUNT_OF_VAT1 = 70;
        public const int ADK_OOI_HEAD_AMOUNT_OF_VAT2 = 71;
        public const int ADK_OOI_HEAD_AMOUNT_OF_VAT3 = 72;
        public const int ADK_OOI_HEAD_AMOUNT_OF_VAT4 = 73;
        public const int ADK_OOI_HEAD_PENALTY_INTEREST_RATE = 74;
        public const int ADK_OOI_HEAD_CUSTOMER_DEMAND_ACCOUNT = 75;
        public const int ADK_OOI_HEAD_CARGO_ACCOUNT = 76;
        public const int ADK_OOI_HEAD_DISPATCH_FEE_ACCOUNT = 77;
        /// <summary>
        /// BALANCE2 is 78 and the next name, NUMBER_OF_ORIGINAL_INVOICE, is 80, so 79 has no name.
        /// </summary>
        public const int ADK_OOI_HEAD_BALANCE2 = 78;
        public const int ADK_OOI_HEAD_NUMBER_OF_ORIGINAL_INVOICE = 80;
        public const int ADK_OOI_HEAD_VAT1_ACCOUNT = 81;
        public const int ADK_OOI_HEAD_VAT2_ACCOUNT = 82;
        public const int ADK_OOI_HEAD_VAT3_ACCOUNT = 83;
        public const int ADK_OOI_HEAD_VAT4_ACCOUNT = 84;
        public const int ADK_OOI_HEAD_ROUND_OFF_ACCOUNT = 85;
        public const int ADK_OOI_HEAD_DISCOUNT_ACCOUNT = 86;
        public const int ADK_OOI_HEAD_CUSTOMER_INVOICE_VAT_NUMBER = 87;
        public const int ADK_OOI_HEAD_SUMMARY_INVOICE = 88;
        public const int ADK_OOI_HEAD_EU_ACCOUNT_FOR_QUARTERLY = 89;
        public const int ADK_OOI_HEAD_EU_THIRD_PART_TRADE = 90;
        public const int ADK_OOI_HEAD_INVOICE_WORK_BY_CONTRACT_SENT = 91;
        public const int ADK_OOI_HEAD_INVOICE_WORK_BY_CONTRACT_DONE = 92;
        public const int ADK_OOI_HEAD_SAVE_TEXT = 93;
        public const int ADK_OOI_HEAD_EXTRA_DOCUMENT_PRINTED = 94;
        public const int ADK_OOI_HEAD_BOOK_ORDER = 95;
        public const int ADK_OOI_HEAD_GROSS = 96;
        public const int ADK_OOI_HEAD_NET = 97;
        public const int ADK_OOI_HEAD_EXCLUDING_OF_VAT = 98;
        public const int ADK_OOI_HEAD_VAT_AMOUNT = 99;
        public const int ADK_OOI_HEAD_CONTRIBUTION_MARGIN = 100;
        public const int ADK_OOI_HEAD_VALUE = 101;
        public const int ADK_OOI_HEAD_TYPE_IN_TEXT = 102;
        /// <summary>
        /// ROWS and NROWS form a pair, with NROWS always one above ROWS. The same pair appears in
        /// every head set that has rows: OOI 103/104, supplier invoice 36/37, booking 39/40,
        /// delivery note 14/15, package 13/14, imp package 12/13, verification 14/15 and agreement
        /// 82/83.
        /// </summary>
        public const int ADK_OOI_HEAD_ROWS = 103;
        public const int ADK_OOI_HEAD_NROWS = 104;
        public const int ADK_OOI_HEAD_LOCAL_REMARK = 105;
        public const int ADK_OOI_HEAD_CREDIT_INVOICE_COPY_NUMBER = 106;
        public const int ADK_OOI_HEAD_CREDIT_INVOICE_COPY_WHAT = 107;
        public const int ADK_OOI_HEAD_EANLOC = 108;
        public const int ADK_OOI_HEAD_DELIVERY_EANLOC = 109;
        public const int ADK_OOI_HEAD_DISPATCHER = 110;
        public const int ADK_OOI_HEAD_CREDIT_NOTE_STORAGE_AFFECT = 111;
        public const int ADK_OOI_HEAD_OCR_NUMBER = 112;
        public const int ADK_OOI_HEAD_CODE_OF_COUNTRY = 113;
        public const int ADK_OOI_HEAD_DELIVERY_CODE_OF_COUNTRY = 114;
        public const int ADK_OOI_HEAD_INVOICE_BASE = 115;
        public const int ADK_OOI_HEAD_CONTRACTNR = 116;
        public const int ADK_OOI_HEAD_TOT_SHIPWT = 117;
        public const int ADK_OOI_HEAD_DOCUMENT_DATE3 = 118;
        public const int ADK_OOI_HEAD_BUILDSERVICE = 119;
        public const int ADK_OOI_HEAD_LAST_PAYMENT = 120;
        public const int ADK_OOI_HEAD_CASH_RECEIPT = 121;
        public const int ADK_OOI_HEAD_STOCK_SHIP_VER_DATE = 122;
        /// <summary>
        /// STOCK_SHIP_VER_DATE is 122 and CREATED_INVCOM is 124, so 123 is never used.
        /// </summary>
        public const int ADK_OOI_HEAD_CREATED_INVCOM = 124;
        public const int ADK_OOI_HEAD_CREATED_SEND = 125;
        public const int ADK_OOI_HEAD_CREATED_RECEIVED = 126;
        /// <summary>
        /// The tax-reduction fields come in two runs: 127 to 135, then 148 to 151 after the
        /// print-option and electronic-reference fields. A check bounded by 127 and 135 misses
        /// PROC, MAXAMOUNT, GREEN_TECHNOLOGY and ALL_TYPES.
        /// </summary>
        public const int ADK_OOI_HEAD_TAX_REDUCTION_INCLUDED = 127;
        public const int ADK_OOI_HEAD_TAX_REDUCTION_MANUALLY = 128;
        public const int ADK_OOI_HEAD_TAX_REDUCTION_TAX_BASIS = 129;
        public const int ADK_OOI_HEAD_TAX_REDUCTION = 130;
        public const int ADK_OOI_HEAD_TAX_REDUCTION_NUMBER_OF_PERSONS = 131;
        public const int ADK_OOI_HEAD_TAX_REDUCTION_BUILDING_WORK = 132;
        public const int ADK_OOI_HEAD_TAX_REDUCTION_HOUSING_COOPERATIVE_IDENTITY_NUMBER = 133;
        public const int ADK_OOI_HEAD_TAX_REDUCTION_DESCRIPTION_OF_PROPERTY = 134;
        public const int ADK_OOI_HEAD_TAX_REDUCTION_AMOUNT_TO_PAY = 135;
        public const int ADK_OOI_HEAD_AGREEMENT_DATE_TYPE = 136;
        public const int ADK_OOI_HEAD_TIMESTAMP = 137;
        public const int ADK_OOI_HEAD_CUSTOMER_REFERENCE_SIGN = 138;
        public const int ADK_OOI_HEAD_DELIVERY_ID = 139;
        public const int ADK_OOI_HEAD_ORDER_BASE = 140;
        public const int ADK_OOI_HEAD_ORDER_BASE_TYPE = 141;
        public const int ADK_OOI_HEAD_ELECTRONIC_REFERENCE = 142;
        /// <summary>
        /// Three print-option fields sit together at 143 to 145. The customer set keeps
        /// per-document print options and copy counts (113 to 130) at unrelated numbers.
        /// </summary>
        public const int ADK_OOI_HEAD_PRINTOPTION = 143;
        public const int ADK_OOI_HEAD_PRINTOPTION_DELIVERY_NOTE = 144;
        public const int ADK_OOI_HEAD_PRINTOPTION_EXTRA_DOCUMENT = 145;
        public const int ADK_OOI_HEAD_ELECTRONIC_INVOICE_ATTACHMENT = 146;
        public const int ADK_OOI_HEAD_AI_IMPORTED_XML_NAME = 147;
        public const int ADK_OOI_HEAD_TAX_REDUCTION_PROC = 148;
        public const int ADK_OOI_HEAD_TAX_REDUCTION_MAXAMOUNT = 149;
        public const int ADK_OOI_HEAD_TAX_REDUCTION_GREEN_TECHNOLOGY = 150;
        public const int ADK_OOI_HEAD_TAX_REDUCTION_ALL_TYPES = 151;
        public const int ADK_OOI_HEAD_INTRASTAT = 152;
        public const int ADK_OOI_HEAD_OSS = 153;
        public const int ADK_OOI_HEAD_VAT_COUNTRY = 154;
        public const int ADK_OOI_HEAD_EXTRAREF = 155;
        public const int ADK_OOI_HEAD_DELIVERY_VATNO = 156;
        /// <summary>
        /// LAST equals DELIVERY_VATNO at 156. The customer set also ends its delivery data with
        /// DELIVERY_VATNO (149), and the delivery address set ends with VATNO at 16.
        /// </summary>
        public const int ADK_OOI_HEAD_LAST = 156;

        /// <summary>
        /// Row ids span 0 to 53, 54 slots, with 52 named; 24 and 27 are never used. The blank lines
        /// in the block sit beside those two gaps.
        /// </summary>
        public const int ADK_OOI_ROW_FIRST = 0;

        public const int ADK_OOI_ROW_ARTICLE_NUMBER = 0;
        public const int ADK_OOI_ROW_SUPPLIER_ARTICLE_NUMBER = 1;
        /// <summary>
        /// Three quantity fields sit at 2 to 4, so QUANTITYn is n+1. The price per unit in the
        /// current currency (5) is followed by PRICE2 (6) and DISCOUNT (7).
        /// </summary>
        public const int ADK_OOI_ROW_QUANTITY1 = 2;
        public const int ADK_OOI_ROW_QUANTITY2 = 3;
        public const int ADK_OOI_ROW_QUANTITY3 = 4;
        public const int ADK_OOI_ROW_PRICE_EACH_CURRENT_CURRENCY = 5;
        public const int ADK_OOI_ROW_PRICE2 = 6;
        public const int ADK_OOI_ROW_DISCOUNT = 7;
        public const int ADK_OOI_ROW_AMOUNT_DISCOUNT_FLAG = 8;
        /// <summary>
        /// The row amount is held twice, in current currency at 9 and domestic currency at 10. The
        /// customer payment set likewise pairs AMOUNT_CURRENCY 7 with AMOUNT_KR 8.
        /// </summary>
        public const int ADK_OOI_ROW_AMOUNT_CURRENT_CURRENCY = 9;
        public const int ADK_OOI_ROW_AMOUNT_DOMESTIC_CURRENCY = 10;
        public const int ADK_OOI_ROW_ACCOUNT_NUMBER = 11;
        public const int ADK_OOI_ROW_PROFIT_CENTRE = 12;
        public const int ADK_OOI_ROW_PROJECT = 13;
        public const int ADK_OOI_ROW_TEXT = 14;
        public const int ADK_OOI_ROW_UNIT = 15;
        public const int ADK_OOI_ROW_VAT_CODE = 16;
        public const int ADK_OOI_ROW_NOTE_OF_OUTSTANDING_ORDERS = 17;
        public const int ADK_OOI_ROW_DATE2 = 18;
        public const int ADK_OOI_ROW_TYPE_OF_ROW = 19;
        public const int ADK_OOI_ROW_CONTRIBUTION_DEGREE = 20;
        public const int ADK_OOI_ROW_CONTRIBUTION_MARGIN = 21;
        public const int ADK_OOI_ROW_PRINT = 22;
        public const int ADK_OOI_ROW_PRINT2 = 23;

        /// <summary>
        /// BAR_CODE is 25, after the unused 24. DATE3 is 26, with 27 never used. The head set's
        /// DATE3 is 118, a different field in a different set.
        /// </summary>
        public const int ADK_OOI_ROW_BAR_CODE = 25;

        public const int ADK_OOI_ROW_DATE3 = 26;

        /// <summary>
        /// FROM_ and CONNECTION_ each form a triple of TYPE, DOCUMENT and DOCROW, four apart, with
        /// ROWNUMBER 31 between them. Each connection field is its from field plus 4: FROM_TYPE 28
        /// gives CONNECTION_TYPE 32.
        /// </summary>
        public const int ADK_OOI_ROW_FROM_TYPE = 28;
        public const int ADK_OOI_ROW_FROM_DOCUMENT = 29;
        public const int ADK_OOI_ROW_FROM_DOCROW = 30;
        public const int ADK_OOI_ROW_ROWNUMBER = 31;
        public const int ADK_OOI_ROW_CONNECTION_TYPE = 32;
        public const int ADK_OOI_ROW_CONNECTION_DOCUMENT = 33;
        public const int ADK_OOI_ROW_CONNECTION_DOCROW = 34;
        /// <summary>
        /// SERIAL_NUMBER, BATCH_NUMBER and BEST_BEFORE come as a consecutive triple here (35 to
        /// 37). The same triple appears at other numbers in other sets: manual delivery in 15 to
        /// 17, manual delivery out 13 to 15, and package and imp package rows 4 to 6.
        /// </summary>
        public const int ADK_OOI_ROW_SERIAL_NUMBER = 35;
        public const int ADK_OOI_ROW_BATCH_NUMBER = 36;
        public const int ADK_OOI_ROW_BEST_BEFORE = 37;
        public const int ADK_OOI_ROW_NOTIFY_QT1 = 38;
        public const int ADK_OOI_ROW_NOTIFY_QT2 = 39;
        public const int ADK_OOI_ROW_PIN_BOOKING = 40;
        public const int ADK_OOI_ROW_NUM_PIN_BOOKING = 41;
        public const int ADK_OOI_ROW_LABOUR_COST = 42;
        public const int ADK_OOI_ROW_QT_BOOKING = 43;
        public const int ADK_OOI_ROW_ORDER_BASE_TYPE = 44;
        public const int ADK_OOI_ROW_USER_ID = 45;
        public const int ADK_OOI_ROW_STRUCTURE_ORDER = 46;
        public const int ADK_OOI_ROW_PACKAGE = 47;
        public const int ADK_OOI_ROW_STRUCTURE = 48;
        public const int ADK_OOI_ROW_TIMESTAMP = 49;
        /// <summary>
        /// TAX_REDUCTION_TYPES_ID (50) and H_SCHAB_PROC (52) share name parts with the
        /// tax-reduction types set, whose SCHAB_PROC field is 6.
        /// </summary>
        public const int ADK_OOI_ROW_TAX_REDUCTION_TYPES_ID = 50;
        public const int ADK_OOI_ROW_HOURS_WORKED = 51;
        public const int ADK_OOI_ROW_H_SCHAB_PROC = 52;
        public const int ADK_OOI_ROW_GOODS_TYPE = 53;
        /// <summary>
        /// LAST equals GOODS_TYPE at 53. The article account set also has a GOODS_TYPE field, at
        /// 17.
        /// </summary>
        public const int ADK_OOI_ROW_LAST = 53;

        /// <summary>
        /// The supplier invoice head is the rare large set with no gaps: 0 to 48, all 49 named.
        /// GIVEN_NUMBER takes 0 and SUPPLIER_NUMBER 1. The invoice's own number, INVOICE_NUMBER, is
        /// a separate field at 6.
        /// </summary>
        public const int ADK_SUP_INV_HEAD_FIRST = 0;
        public const int ADK_SUP_INV_HEAD_GIVEN_NUMBER = 0;
        public const int ADK_SUP_INV_HEAD_SUPPLIER_NUMBER = 1;
        public const int ADK_SUP_INV_HEAD_SUPPLIER_NAME = 2;
        public const int ADK_SUP_INV_HEAD_PGIRO = 3;
        public const int ADK_SUP_INV_HEAD_ORGANISATION_NUMBER = 4;
        public const int ADK_SUP_INV_HEAD_BGIRO = 5;
        public const int ADK_SUP_INV_HEAD_INVOICE_NUMBER = 6;
        public const int ADK_SUP_INV_HEAD_CUSTOMER_NUMBER = 7;
        public const int ADK_SUP_INV_HEAD_INVOICE_DATE = 8;
        public const int ADK_SUP_INV_HEAD_DUE_DATE = 9;
        public const int ADK_SUP_INV_HEAD_CURRENCY_CODE = 10;
        public const int ADK_SUP_INV_HEAD_CURRENCY_RATE = 11;
        public const int ADK_SUP_INV_HEAD_TYPE_OF_INVOICE = 12;
        public const int ADK_SUP_INV_HEAD_TOTAL = 13;
        /// <summary>
        /// The balance (14) and outgoing payments (15) are both in the current currency, next to
        /// TOTAL (13) and VAT_AMOUNT (16). CURRENCY_CODE and CURRENCY_RATE sit at 10 and 11, and
        /// CURRENCY_UNIT sits apart at 27.
        /// </summary>
        public const int ADK_SUP_INV_HEAD_BALANCE_CURRENT_CURRENCY = 14;
        public const int ADK_SUP_INV_HEAD_OUTGOING_PAYMENTS_CURRENT_CURRENCY = 15;
        public const int ADK_SUP_INV_HEAD_VAT_AMOUNT = 16;
        public const int ADK_SUP_INV_HEAD_CARGO_FEE = 17;
        public const int ADK_SUP_INV_HEAD_NAME_OF_CERTIFIER = 18;
        public const int ADK_SUP_INV_HEAD_CERTIFIED = 19;
        public const int ADK_SUP_INV_HEAD_CANCELLED = 20;
        public const int ADK_SUP_INV_HEAD_PROJECT = 21;
        public const int ADK_SUP_INV_HEAD_PROFIT_CENTRE = 22;
        public const int ADK_SUP_INV_HEAD_JOURNAL_NUMBER = 23;
        public const int ADK_SUP_INV_HEAD_NOTE1 = 24;
        public const int ADK_SUP_INV_HEAD_NOTE2 = 25;
        public const int ADK_SUP_INV_HEAD_NOTE3 = 26;
        public const int ADK_SUP_INV_HEAD_CURRENCY_UNIT = 27;
        public const int ADK_SUP_INV_HEAD_SUPPLIER_DEBT_ACCOUNT = 28;
        public const int ADK_SUP_INV_HEAD_CODE_OF_CENTRAL_BANK = 29;
        public const int ADK_SUP_INV_HEAD_PAY_WITH_CURRENCY_ACCOUNT = 30;
        public const int ADK_SUP_INV_HEAD_PAYMENT_ABROAD = 31;
        public const int ADK_SUP_INV_HEAD_CODE_OF_CHARGE_ON_PAYMENT_ABROAD = 32;
        public const int ADK_SUP_INV_HEAD_TYPE_IN_TEXT = 33;
        public const int ADK_SUP_INV_HEAD_VERIFICATION_SERIES_ID = 34;
        public const int ADK_SUP_INV_HEAD_CHANGE_OF_STOCK = 35;
        /// <summary>
        /// ROWS 36 and NROWS 37 sit mid-set, not at the end. Twelve fields follow them up to
        /// INTRASTAT 48.
        /// </summary>
        public const int ADK_SUP_INV_HEAD_ROWS = 36;
        public const int ADK_SUP_INV_HEAD_NROWS = 37;
        public const int ADK_SUP_INV_HEAD_CREDIT_INVOICE_COPY_NUMBER = 38;
        public const int ADK_SUP_INV_HEAD_CREDIT_INVOICE_COPY_WHAT = 39;
        public const int ADK_SUP_INV_HEAD_CREDIT_NUMBER = 40;
        public const int ADK_SUP_INV_HEAD_IGNORE_CHECK_INVNR = 41;
        public const int ADK_SUP_INV_HEAD_DOCUMENT = 42;
        public const int ADK_SUP_INV_HEAD_TIMESTAMP = 43;
        public const int ADK_SUP_INV_HEAD_AUTOGIRO = 44;
        public const int ADK_SUP_INV_HEAD_PAYMSTOP = 45;
        public const int ADK_SUP_INV_HEAD_LOCAL_REMARK = 46;

        /// <summary>
        /// AI_IMPORTED_XML_NAME is 47 here and 147 in the OOI head set. Fields with the same name
        /// sit at different ids in each set.
        /// </summary>
        public const int ADK_SUP_INV_HEAD_AI_IMPORTED_XML_NAME = 47;
        public const int ADK_SUP_INV_HEAD_INTRASTAT = 48;
        public const int ADK_SUP_INV_HEAD_LAST = 48;

        /// <summary>
        /// The project key CODE_OF_PROJECT takes 0. TIMESTAMP is 21 and DOCUMENT_PATH 22 comes
        /// after it, so LAST is not the timestamp here either.
        /// </summary>
        public const int ADK_PROJECT_FIRST = 0;
        public const int ADK_PROJECT_CODE_OF_PROJECT = 0;
        public const int ADK_PROJECT_NAME = 1;
        public const int ADK_PROJECT_DATE_OF_BEGINNING = 2;
        public const int ADK_PROJECT_DATE_OF_END = 3;
        public const int ADK_PROJECT_DATE_OF_CLOSURE = 4;
        public const int ADK_PROJECT_RESPONSIBLE_OF_PROJECT = 5;
        public const int ADK_PROJECT_CUSTOMER_NUMBER = 6;
        public const int ADK_PROJECT_CUSTOMER_NAME = 7;
        public const int ADK_PROJECT_OUR_ORDER_NUMBER = 8;
        public const int ADK_PROJECT_CUSTOMER_ORDER_NUMBER = 9;
        public const int ADK_PROJECT_CUSTOMER_REFERENCE_NAME = 10;
        public const int ADK_PROJECT_TELEPHONE = 11;
        public const int ADK_PROJECT_FAX = 12;
        public const int ADK_PROJECT_NOTE_ABOUT_WORKPLACE = 13;
        public const int ADK_PROJECT_NOTE_ABOUT_WORKPLACE2 = 14;
        public const int ADK_PROJECT_NOTE1 = 15;
        public const int ADK_PROJECT_NOTE2 = 16;
        public const int ADK_PROJECT_NOTE3 = 17;
        public const int ADK_PROJECT_NOTE4 = 18;
        public const int ADK_PROJECT_CHART_OF_ACCOUNTS_TYPE = 19;
        public const int ADK_PROJECT_CLOSED = 20;
        public const int ADK_PROJECT_TIMESTAMP = 21;
        public const int ADK_PROJECT_DOCUMENT_PATH = 22;
        public const int ADK_PROJECT_LAST = 22;

        /// <summary>
        /// The account set leads with SEASON_ID at 0 and puts NUMBER at 1, so the account number is
        /// not field 0 as it is for customers and suppliers. TIMESTAMP is 22, followed by SALDO 23
        /// and BALANCE 24.
        /// </summary>
        public const int ADK_ACCOUNT_FIRST = 0;
        public const int ADK_ACCOUNT_SEASON_ID = 0;
        public const int ADK_ACCOUNT_NUMBER = 1;
        public const int ADK_ACCOUNT_TEXT = 2;
        public const int ADK_ACCOUNT_VAT_CODE = 3;
        public const int ADK_ACCOUNT_SRU_CODE = 4;
        public const int ADK_ACCOUNT_DEBIT_CREDIT = 5;
        public const int ADK_ACCOUNT_AUTOMATION_DEVIDE = 6;
        public const int ADK_ACCOUNT_MANUAL_CODING = 7;
        /// <summary>
        /// Several settings come as an _ON_ACCOUNT field followed by the value it governs:
        /// PROFIT_CENTRE 8/9, PROJECT 10/11, QUANTITY_UNIT 14 then 15 and 16, ROW_INFO 17/18. The
        /// error codes ADKE_ACCOUNT_DEMAND_PROJEKT 465 and ADKE_DENIED_PROJECT_ON_ACCOUNT 192 carry
        /// related names.
        /// </summary>
        public const int ADK_ACCOUNT_PROFIT_CENTRE_ON_ACCOUNT = 8;
        public const int ADK_ACCOUNT_PROFIT_CENTRE = 9;
        public const int ADK_ACCOUNT_PROJECT_ON_ACCOUNT = 10;
        public const int ADK_ACCOUNT_PROJECT = 11;
        public const int ADK_ACCOUNT_SUB_ACCOUNT = 12;
        public const int ADK_ACCOUNT_SUB_ACCOUNT_DEFINITION = 13;
        public const int ADK_ACCOUNT_QUANTITY_UNIT_ON_ACCOUNT = 14;
        public const int ADK_ACCOUNT_QUANTITY_UNIT = 15;
        public const int ADK_ACCOUNT_QUANTITY_UNIT_NORMAL = 16;
        public const int ADK_ACCOUNT_ROW_INFO_ON_ACCOUNT = 17;
        public const int ADK_ACCOUNT_ROW_INFO = 18;
        public const int ADK_ACCOUNT_TYPE_OF_ACCOUNT = 19;
        public const int ADK_ACCOUNT_NOT_ACTIVE = 20;
        public const int ADK_ACCOUNT_NEVER_DETAILED = 21;
        public const int ADK_ACCOUNT_TIMESTAMP = 22;
        public const int ADK_ACCOUNT_SALDO = 23;
        public const int ADK_ACCOUNT_BALANCE = 24;
        public const int ADK_ACCOUNT_LAST = 24;

        /// <summary>
        /// Supplier ids run 0 to 68 with no gaps. The same names sit at different ids in the
        /// customer set after 11: ORGANISATION_NUMBER is 14 here and 25 for customers, EMAIL 43
        /// against 62, TIMESTAMP 54 against 94.
        /// </summary>
        public const int ADK_SUPPLIER_FIRST = 0;
        public const int ADK_SUPPLIER_NUMBER = 0;
        public const int ADK_SUPPLIER_NAME = 1;
        public const int ADK_SUPPLIER_SHORT_NAME = 2;
        public const int ADK_SUPPLIER_MAILING_ADDRESS = 3;
        public const int ADK_SUPPLIER_MAILING_ADDRESS2 = 4;
        public const int ADK_SUPPLIER_VISITING_ADDRESS = 5;
        public const int ADK_SUPPLIER_ZIPCODE = 6;
        public const int ADK_SUPPLIER_CITY = 7;
        public const int ADK_SUPPLIER_COUNTRY = 8;
        public const int ADK_SUPPLIER_TELEPHONE = 9;
        public const int ADK_SUPPLIER_TELEPHONE2 = 10;
        public const int ADK_SUPPLIER_FAX = 11;
        public const int ADK_SUPPLIER_REFERENCE = 12;
        public const int ADK_SUPPLIER_OUR_REFERENCE = 13;
        public const int ADK_SUPPLIER_ORGANISATION_NUMBER = 14;
        public const int ADK_SUPPLIER_CODE_OF_CURRENCY = 15;
        public const int ADK_SUPPLIER_CODE_OF_LANGUAGE = 16;
        public const int ADK_SUPPLIER_BGIRO = 17;
        public const int ADK_SUPPLIER_PGIRO = 18;
        public const int ADK_SUPPLIER_OUR_CUSTOMER_NUMBER = 19;
        public const int ADK_SUPPLIER_CREDIT_LIMIT = 20;
        public const int ADK_SUPPLIER_DEBT = 21;
        public const int ADK_SUPPLIER_PAYMENT_SENT = 22;
        public const int ADK_SUPPLIER_LAST_INVOICE_DATE = 23;
        public const int ADK_SUPPLIER_ACCUMULATE_TURNOVER_THIS_YEAR = 24;
        public const int ADK_SUPPLIER_ACCUMULATE_TURNOVER_LAST_YEAR = 25;
        public const int ADK_SUPPLIER_CODE_OF_TERMS_OF_PAYMENT = 26;
        public const int ADK_SUPPLIER_CODE_OF_TERMS_OF_DELIVERY = 27;
        public const int ADK_SUPPLIER_CODE_OF_WAY_OF_DELIVERY = 28;
        public const int ADK_SUPPLIER_REMARK1 = 29;
        public const int ADK_SUPPLIER_REMARK2 = 30;
        public const int ADK_SUPPLIER_SORT_ORDER = 31;
        public const int ADK_SUPPLIER_CODE_OF_COUNTRY = 32;
        /// <summary>
        /// The bank and foreign-payment fields occupy 33 to 42. The supplier invoice head repeats
        /// CODE_OF_CENTRAL_BANK (29) and PAYMENT_ABROAD (31) under its own numbers.
        /// </summary>
        public const int ADK_SUPPLIER_CODE_OF_CENTRAL_BANK = 33;
        public const int ADK_SUPPLIER_RECIEVER_NUMBER_OF_BANK = 34;
        public const int ADK_SUPPLIER_SWIFT_ADDRESS = 35;
        public const int ADK_SUPPLIER_CODE_OF_BANK = 36;
        public const int ADK_SUPPLIER_NAME_OF_BANK = 37;
        public const int ADK_SUPPLIER_ADDRESS_OF_BANK = 38;
        public const int ADK_SUPPLIER_ZIPCODE_OF_BANK = 39;
        public const int ADK_SUPPLIER_CITY_OF_BANK = 40;
        public const int ADK_SUPPLIER_PAYMENT_ABROAD = 41;
        public const int ADK_SUPPLIER_BG_CODE_OF_FEE_FOR_PAYMENT_ABROAD = 42;
        public const int ADK_SUPPLIER_EMAIL = 43;
        public const int ADK_SUPPLIER_WWW = 44;
        public const int ADK_SUPPLIER_DOCUMENT = 45;
        public const int ADK_SUPPLIER_OCR_SUPPLIER = 46;
        public const int ADK_SUPPLIER_CURRENCY_ACCOUNT = 47;
        public const int ADK_SUPPLIER_EANLOC = 48;
        public const int ADK_SUPPLIER_EU_PAYMENT_SEK_EUR = 49;
        public const int ADK_SUPPLIER_NOTES = 50;
        public const int ADK_SUPPLIER_MOBILE_PHONE = 51;
        public const int ADK_SUPPLIER_SIGN = 52;
        public const int ADK_SUPPLIER_IGNORE_ORGANISATION_NUMBER_CHECK = 53;
        public const int ADK_SUPPLIER_TIMESTAMP = 54;
        public const int ADK_SUPPLIER_PROFIT_CENTRE = 55;
        public const int ADK_SUPPLIER_PROJECT = 56;
        public const int ADK_SUPPLIER_INACTIVE = 57;
        public const int ADK_SUPPLIER_AUTOGIRO = 58;
        public const int ADK_SUPPLIER_PRINTOPTION_ORDER = 59;
        public const int ADK_SUPPLIER_COPY_ORDER = 60;
        public const int ADK_SUPPLIER_EDI_RECEIVER_ID_OTHER_ID = 61;
        public const int ADK_SUPPLIER_ELECTRONIC_REFERENCE = 62;
        public const int ADK_SUPPLIER_SERVICE_PROVIDER = 63;
        public const int ADK_SUPPLIER_AI_ID = 64;
        public const int ADK_SUPPLIER_CODE_OF_BANK_COUNTRY = 65;
        public const int ADK_SUPPLIER_INTRASTAT = 66;
        public const int ADK_SUPPLIER_INVNOTOOCR = 67;
        public const int ADK_SUPPLIER_NAME_OF_CERTIFIER = 68;
        /// <summary>
        /// LAST equals NAME_OF_CERTIFIER at 68. The supplier invoice head holds a field of the same
        /// name at 18.
        /// </summary>
        public const int ADK_SUPPLIER_LAST = 68;

        /// <summary>
        /// The smallest code sets use CODE 0, TEXT 1 and TIMESTAMP 2, with LAST 2. Terms of
        /// delivery, way of delivery, district and article group share exactly this layout. Sets
        /// with extra fields place them before TIMESTAMP, so there TIMESTAMP moves to 3, 5, 6 or
        /// 15.
        /// </summary>
        public const int ADK_CODE_OF_TERMS_OF_DELIVERY_FIRST = 0;
        public const int ADK_CODE_OF_TERMS_OF_DELIVERY_CODE = 0;
        public const int ADK_CODE_OF_TERMS_OF_DELIVERY_TEXT = 1;
        public const int ADK_CODE_OF_TERMS_OF_DELIVERY_TIMESTAMP = 2;
        public const int ADK_CODE_OF_TERMS_OF_DELIVERY_LAST = 2;

        public const int ADK_CODE_OF_WAY_OF_DELIVERY_FIRST = 0;
        public const int ADK_CODE_OF_WAY_OF_DELIVERY_CODE = 0;
        public const int ADK_CODE_OF_WAY_OF_DELIVERY_TEXT = 1;
        public const int ADK_CODE_OF_WAY_OF_DELIVERY_TIMESTAMP = 2;
        public const int ADK_CODE_OF_WAY_OF_DELIVERY_LAST = 2;

        /// <summary>
        /// Terms of payment adds PAYMENT_CODE at 2, so TIMESTAMP shifts to 3. Customer, supplier
        /// and booking each refer to this table through a CODE_OF_TERMS_OF_PAYMENT field, at 30, 26
        /// and 25.
        /// </summary>
        public const int ADK_CODE_OF_TERMS_OF_PAYMENT_FIRST = 0;
        public const int ADK_CODE_OF_TERMS_OF_PAYMENT_CODE = 0;
        public const int ADK_CODE_OF_TERMS_OF_PAYMENT_TEXT = 1;
        public const int ADK_CODE_OF_TERMS_OF_PAYMENT_PAYMENT_CODE = 2;
        public const int ADK_CODE_OF_TERMS_OF_PAYMENT_TIMESTAMP = 3;
        public const int ADK_CODE_OF_TERMS_OF_PAYMENT_LAST = 3;

        /// <summary>
        /// Language adds ISO at 2. Currency has no ISO field, while unit (5) and country code (2)
        /// do, so an ISO lookup must use each set's own constant.
        /// </summary>
        public const int ADK_CODE_OF_LANGUAGE_FIRST = 0;
        public const int ADK_CODE_OF_LANGUAGE_CODE = 0;
        public const int ADK_CODE_OF_LANGUAGE_TEXT = 1;
        public const int ADK_CODE_OF_LANGUAGE_ISO = 2;
        public const int ADK_CODE_OF_LANGUAGE_TIMESTAMP = 3;
        public const int ADK_CODE_OF_LANGUAGE_LAST = 3;

        /// <summary>
        /// The currency set carries COUNTRY, UNIT, DATE_OF_REGISTRATION, SELL and BUY before
        /// TIMESTAMP at 6. The head sets keep their own CURRENCY_RATE and CURRENCY_UNIT fields at
        /// other ids.
        /// </summary>
        public const int ADK_CODE_OF_CURRENCY_FIRST = 0;
        public const int ADK_CODE_OF_CURRENCY_CODE = 0;
        public const int ADK_CODE_OF_CURRENCY_COUNTRY = 1;
        public const int ADK_CODE_OF_CURRENCY_UNIT = 2;
        public const int ADK_CODE_OF_CURRENCY_DATE_OF_REGISTRATION = 3;
        public const int ADK_CODE_OF_CURRENCY_SELL = 4;
        public const int ADK_CODE_OF_CURRENCY_BUY = 5;
        public const int ADK_CODE_OF_CURRENCY_TIMESTAMP = 6;
        public const int ADK_CODE_OF_CURRENCY_LAST = 6;

        public const int ADK_CODE_OF_CUSTOMER_CATEGORY_FIRST = 0;
        public const int ADK_CODE_OF_CUSTOMER_CATEGORY_CODE = 0;
        public const int ADK_CODE_OF_CUSTOMER_CATEGORY_TEXT = 1;
        public const int ADK_CODE_OF_CUSTOMER_CATEGORY_MEMBER_CATEGORY = 2;
        public const int ADK_CODE_OF_CUSTOMER_CATEGORY_TIMESTAMP = 3;
        public const int ADK_CODE_OF_CUSTOMER_CATEGORY_LAST = 3;

        public const int ADK_CODE_OF_DISTRICT_FIRST = 0;
        public const int ADK_CODE_OF_DISTRICT_CODE = 0;
        public const int ADK_CODE_OF_DISTRICT_TEXT = 1;
        public const int ADK_CODE_OF_DISTRICT_TIMESTAMP = 2;
        public const int ADK_CODE_OF_DISTRICT_LAST = 2;

        /// <summary>
        /// The seller key is SIGN at 0, not CODE, followed by NAME, SELLER, REF and ATT. TIMESTAMP
        /// is 5.
        /// </summary>
        public const int ADK_CODE_OF_SELLER_FIRST = 0;
        public const int ADK_CODE_OF_SELLER_SIGN = 0;
        public const int ADK_CODE_OF_SELLER_NAME = 1;
        public const int ADK_CODE_OF_SELLER_SELLER = 2;
        public const int ADK_CODE_OF_SELLER_REF = 3;
        public const int ADK_CODE_OF_SELLER_ATT = 4;
        public const int ADK_CODE_OF_SELLER_TIMESTAMP = 5;
        public const int ADK_CODE_OF_SELLER_LAST = 5;

        /// <summary>
        /// The discount agreement set holds PRICE_LIST, INVOICE_DISCOUNT and ROW_DISCOUNT at 2 to
        /// 4. The customer set holds the same three names at 43 to 45.
        /// </summary>
        public const int ADK_DISCOUNT_AGREEMENT_FIRST = 0;
        public const int ADK_DISCOUNT_AGREEMENT_CODE = 0;
        public const int ADK_DISCOUNT_AGREEMENT_TEXT = 1;
        public const int ADK_DISCOUNT_AGREEMENT_PRICE_LIST = 2;
        public const int ADK_DISCOUNT_AGREEMENT_INVOICE_DISCOUNT = 3;
        public const int ADK_DISCOUNT_AGREEMENT_ROW_DISCOUNT = 4;
        public const int ADK_DISCOUNT_AGREEMENT_TIMESTAMP = 5;
        public const int ADK_DISCOUNT_AGREEMENT_LAST = 5;

        public const int ADK_CODE_OF_ARTICLE_GROUP_FIRST = 0;
        public const int ADK_CODE_OF_ARTICLE_GROUP_CODE = 0;
        public const int ADK_CODE_OF_ARTICLE_GROUP_TEXT = 1;
        public const int ADK_CODE_OF_ARTICLE_GROUP_TIMESTAMP = 2;
        public const int ADK_CODE_OF_ARTICLE_GROUP_LAST = 2;

        /// <summary>
        /// Article account ids run 0 to 18 with 14 never used, so MIDMAN 13 is followed by PROJECT
        /// 15. GOODS_TYPE 17 and SALES_OSS 18 come after TIMESTAMP 16.
        /// </summary>
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_FIRST = 0;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_CODE = 0;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_TEXT = 1;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_SALES = 2;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_EXPORT_SALES = 3;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_SALES_EU = 4;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_PURCHASE = 5;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_STOCK = 6;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_STOCK_CHANGE = 7;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_PROFIT_CENTRE = 8;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_VAT = 9;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_VAT_EU = 10;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_SERVICE = 11;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_BUILD = 12;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_MIDMAN = 13;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_PROJECT = 15;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_TIMESTAMP = 16;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_GOODS_TYPE = 17;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_SALES_OSS = 18;
        public const int ADK_CODE_OF_ARTICLE_ACCOUNT_LAST = 18;

        /// <summary>
        /// The unit set has CODE, DOMESTIC, LANGUAGE, TEXT, DECIMALS and ISO before TIMESTAMP 6.
        /// The error codes ADKE_CODE_OF_UNIT_ISOERR 385 and 391 to 394 and 397 carry matching
        /// names.
        /// </summary>
        public const int ADK_CODE_OF_UNIT_FIRST = 0;
        public const int ADK_CODE_OF_UNIT_CODE = 0;
        public const int ADK_CODE_OF_UNIT_DOMESTIC = 1;
        public const int ADK_CODE_OF_UNIT_LANGUAGE = 2;
        public const int ADK_CODE_OF_UNIT_TEXT = 3;
        public const int ADK_CODE_OF_UNIT_DECIMALS = 4;
        public const int ADK_CODE_OF_UNIT_ISO = 5;
        public const int ADK_CODE_OF_UNIT_TIMESTAMP = 6;
        public const int ADK_CODE_OF_UNIT_LAST = 6;

        /// <summary>
        /// The profit centre set leads with YEAR_ID at 0, as the account set leads with SEASON_ID,
        /// so CODE is 1 rather than 0.
        /// </summary>
        public const int ADK_CODE_OF_PROFIT_CENTRE_FIRST = 0;
        public const int ADK_CODE_OF_PROFIT_CENTRE_YEAR_ID = 0;
        public const int ADK_CODE_OF_PROFIT_CENTRE_CODE = 1;
        public const int ADK_CODE_OF_PROFIT_CENTRE_NAME = 2;
        public const int ADK_CODE_OF_PROFIT_CENTRE_TIMESTAMP = 3;
        public const int ADK_CODE_OF_PROFIT_CENTRE_LAST = 3;

        public const int ADK_CODE_OF_PRICE_LIST_FIRST = 0;
        public const int ADK_CODE_OF_PRICE_LIST_CODE = 0;
        public const int ADK_CODE_OF_PRICE_LIST_TEXT = 1;
        public const int ADK_CODE_OF_PRICE_LIST_CURRENCY_CODE = 2;
        public const int ADK_CODE_OF_PRICE_LIST_LANGUAGE_CODE = 3;
        public const int ADK_CODE_OF_PRICE_LIST_INCLUDING_VAT = 4;
        public const int ADK_CODE_OF_PRICE_LIST_NOTE = 5;
        public const int ADK_CODE_OF_PRICE_LIST_CHANGE_DATE = 6;
        /// <summary>
        /// Intervals and round-offs come as two runs of four, each ROUND_OFFn equal to INTERVALn
        /// plus 4. Interval n is 6+n and round-off n is 10+n, so INTERVAL3 is 9 and ROUND_OFF3 is
        /// 13. The PRM defaults at 58 to 65 keep the same step of 4.
        /// </summary>
        public const int ADK_CODE_OF_PRICE_LIST_INTERVAL1 = 7;
        public const int ADK_CODE_OF_PRICE_LIST_INTERVAL2 = 8;
        public const int ADK_CODE_OF_PRICE_LIST_INTERVAL3 = 9;
        public const int ADK_CODE_OF_PRICE_LIST_INTERVAL4 = 10;
        public const int ADK_CODE_OF_PRICE_LIST_ROUND_OFF1 = 11;
        public const int ADK_CODE_OF_PRICE_LIST_ROUND_OFF2 = 12;
        public const int ADK_CODE_OF_PRICE_LIST_ROUND_OFF3 = 13;
        public const int ADK_CODE_OF_PRICE_LIST_ROUND_OFF4 = 14;
        public const int ADK_CODE_OF_PRICE_LIST_TIMESTAMP = 15;
        public const int ADK_CODE_OF_PRICE_LIST_LAST = 15;

        /// <summary>
        /// The first parameter set has no key field: NAME takes 0, and ids run 0 to 81 with no
        /// gaps. Both VAT_REGISTER_NUMBER (12) and VAT_NUMBER (13) exist as separate fields.
        /// </summary>
        public const int ADK_PRM_FIRST = 0;
        public const int ADK_PRM_NAME = 0;
        public const int ADK_PRM_MAILING_ADDRESS = 1;
        public const int ADK_PRM_VISITING_ADDRESS = 2;
        public const int ADK_PRM_ZIPCODE = 3;
        public const int ADK_PRM_CITY = 4;
        public const int ADK_PRM_COUNTRY = 5;
        public const int ADK_PRM_TELEPHONE = 6;
        public const int ADK_PRM_TELEPHONE2 = 7;
        public const int ADK_PRM_FAX = 8;
        public const int ADK_PRM_BGIRO = 9;
        public const int ADK_PRM_PGIRO = 10;
        public const int ADK_PRM_ORGANISATION_NUMBER = 11;
        public const int ADK_PRM_VAT_REGISTER_NUMBER = 12;
        public const int ADK_PRM_VAT_NUMBER = 13;
        public const int ADK_PRM_CODE_OF_LANGUAGE = 14;
        public const int ADK_PRM_CODE_OF_CURRENCY = 15;
        public const int ADK_PRM_CODE_OF_BRANCH = 16;
        public const int ADK_PRM_EMAIL = 17;
        public const int ADK_PRM_WWW = 18;
        public const int ADK_PRM_SEAT = 19;
        public const int ADK_PRM_DELIVERY_NAME = 20;
        public const int ADK_PRM_DELIVERY_ADDRESS = 21;
        public const int ADK_PRM_DELIVERY_ADDRESS2 = 22;
        public const int ADK_PRM_DELIVERY_ZIPCODE = 23;
        public const int ADK_PRM_DELIVERY_CITY = 24;
        public const int ADK_PRM_DELIVERY_MAILING_ADDRESS = 25;
        public const int ADK_PRM_DELIVERY_COUNTRY = 26;
        public const int ADK_PRM_DELIVERY_TELEPHONE = 27;
        public const int ADK_PRM_DELIVERY_REFERENCE = 28;
        public const int ADK_PRM_EANLOC = 29;
        public const int ADK_PRM_DELIVERY_EANLOC = 30;
        public const int ADK_PRM_IBAN_NUMBER = 31;
        public const int ADK_PRM_SWIFT_ADRESS = 32;
        public const int ADK_PRM_BANK_NAME = 33;
        public const int ADK_PRM_BANK_ADRESS = 34;
        public const int ADK_PRM_BANK_ADRESS2 = 35;
        public const int ADK_PRM_BANK_ZIPCODE = 36;
        public const int ADK_PRM_BANK_CITY = 37;
        public const int ADK_PRM_CODE_OF_COUNTRY = 38;
        public const int ADK_PRM_ACCOUNT_NUMBER = 39;
        public const int ADK_PRM_ADDRESS_CODE_OF_COUNTRY = 40;
        public const int ADK_PRM_DELIVERY_CODE_OF_COUNTRY = 41;
        /// <summary>
        /// The tax-reduction parameters are split into three runs: 42 to 44, 77 to 79 and 81, with
        /// AKI_OCR at 80 between them. A range check on 42 to 44 misses the building-work and GT
        /// variants.
        /// </summary>
        public const int ADK_PRM_TAX_REDUCTION_ACTIVATED = 42;
        public const int ADK_PRM_TAX_REDUCTION_PERCENT = 43;
        public const int ADK_PRM_TAX_REDUCTION_MAX_AMOUNT = 44;
        public const int ADK_PRM_PROGRAM = 45;
        public const int ADK_PRM_DATABASE_VERSION = 46;
        public const int ADK_PRM_QUANTITY_ACCOUNTING_ACTIVATED = 47;
        public const int ADK_PRM_TRANSACTIONINFO_ACTIVATED = 48;
        public const int ADK_PRM_SUBACCOUNTS_ACTIVATED = 49;
        public const int ADK_PRM_LANGUAGE_CODE = 50;
        public const int ADK_PRM_CURRENCY_CODE = 51;
        public const int ADK_PRM_DEFAULT_SUP_INV_ATTEST = 52;
        public const int ADK_PRM_DEFAULT_SUPPLIER_PAYM_TERMS = 53;
        public const int ADK_PRM_DEFAULT_SUPPLIER_DELIV_TERMS = 54;
        public const int ADK_PRM_DEFAULT_SUPPLIER_DELIV_WAY = 55;
        public const int ADK_PRM_DEFAULT_SUPPLIER_OUR_REFERENCE = 56;
        public const int ADK_PRM_DEFAULT_SUP_INV_ATTEST_ACTIVATED = 57;
        /// <summary>
        /// ROUND_FROMn is 57+n and ROUNDn is 61+n, so ROUND_FROM2 is 59 and ROUND2 is 63. The step
        /// of 4 between the two runs matches INTERVAL and ROUND_OFF in the price list set.
        /// </summary>
        public const int ADK_PRM_DEFAULT_PRICE_LIST_ROUND_FROM1 = 58;
        public const int ADK_PRM_DEFAULT_PRICE_LIST_ROUND_FROM2 = 59;
        public const int ADK_PRM_DEFAULT_PRICE_LIST_ROUND_FROM3 = 60;
        public const int ADK_PRM_DEFAULT_PRICE_LIST_ROUND_FROM4 = 61;
        public const int ADK_PRM_DEFAULT_PRICE_LIST_ROUND1 = 62;
        public const int ADK_PRM_DEFAULT_PRICE_LIST_ROUND2 = 63;
        public const int ADK_PRM_DEFAULT_PRICE_LIST_ROUND3 = 64;
        public const int ADK_PRM_DEFAULT_PRICE_LIST_ROUND4 = 65;
        public const int ADK_PRM_DEFAULT_ARTICLE_GROUP = 66;
        public const int ADK_PRM_DEFAULT_ARTICLE_ACCOUNTING_CODE = 67;
        public const int ADK_PRM_DEFAULT_ARTICLE_UNIT_CODE = 68;
        public const int ADK_PRM_DEFAULT_ARTICLE_STOCK_GOODS = 69;
        public const int ADK_PRM_SNI_CODE = 70;
        public const int ADK_PRM_VER_SERIES_ACTIVATED = 71;
        public const int ADK_PRM_PRICE_4_DECIMALS_ACTIVATED = 72;
        public const int ADK_PRM_DEFAULT_ARTICLE_BARCODE_TYPE = 73;
        public const int ADK_PRM_BARCODE_ACTIVATED = 74;
        public const int ADK_PRM_AKI_BG_BETSATT = 75;
        public const int ADK_PRM_AKI_PG_BETSATT = 76;
        public const int ADK_PRM_TAX_REDUCTION_PERCENT_BUILDING_WORK = 77;
        public const int ADK_PRM_TAX_REDUCTION_MAX_AMOUNT_BUILDING_WORK = 78;
        public const int ADK_PRM_TAX_REDUCTION_DEFAULT_TYPE = 79;
        public const int ADK_PRM_AKI_OCR = 80;
        public const int ADK_PRM_TAX_REDUCTION_MAX_AMOUNT_GT = 81;
        public const int ADK_PRM_LAST = 81;

        /// <summary>
        /// The inventory set repeats article field names at different ids: ARTICLE_GROUP 2 (article
        /// set 4), ARTICLE_PLACE_IN_STOCK 3 (16) and ARTICLE_UNIT_CODE 4 (7). Only ARTICLE_NUMBER 0
        /// and ARTICLE_NAME 1 coincide with the article set.
        /// </summary>
        public const int ADK_INVENTORY_ARTICLE_FIRST = 0;
        public const int ADK_INVENTORY_ARTICLE_ARTICLE_NUMBER = 0;
        public const int ADK_INVENTORY_ARTICLE_ARTICLE_NAME = 1;
        public const int ADK_INVENTORY_ARTICLE_ARTICLE_GROUP = 2;
        public const int ADK_INVENTORY_ARTICLE_ARTICLE_PLACE_IN_STOCK = 3;
        public const int ADK_INVENTORY_ARTICLE_ARTICLE_UNIT_CODE = 4;
        public const int ADK_INVENTORY_ARTICLE_QUANTITY = 5;
        public const int ADK_INVENTORY_ARTICLE_DATE = 6;
        public const int ADK_INVENTORY_ARTICLE_QUANTITY_IN_STOCK = 7;
        public const int ADK_INVENTORY_ARTICLE_DIFFERENCE = 8;
        public const int ADK_INVENTORY_ARTICLE_LAST_DATE = 9;
        public const int ADK_INVENTORY_ARTICLE_LAST_DIFFERENCE = 10;
        public const int ADK_INVENTORY_ARTICLE_ACCUMULATED_DIFFERENCE = 11;
        public const int ADK_INVENTORY_ARTICLE_FLAG = 12;
        public const int ADK_INVENTORY_ARTICLE_BARCODE = 13;
        public const int ADK_INVENTORY_ARTICLE_LAST = 13;

        /// <summary>
        /// Manual delivery in and out share ids 0 to 5. The in set then inserts PRICE_EACH 6 and
        /// CARGO_AMOUNT_EACH 7, so every later out id is the in id minus 2: TEXT 8 against 6,
        /// TIMESTAMP 14 against 12, BEST_BEFORE 17 against 15.
        /// </summary>
        public const int ADK_MANUAL_DELIVERY_IN_FIRST = 0;
        public const int ADK_MANUAL_DELIVERY_IN_DOCUMENT_NUMBER = 0;
        public const int ADK_MANUAL_DELIVERY_IN_DATE = 1;
        public const int ADK_MANUAL_DELIVERY_IN_ARTICLE_NUMBER = 2;
        public const int ADK_MANUAL_DELIVERY_IN_ARTICLE_NAME = 3;
        public const int ADK_MANUAL_DELIVERY_IN_UNIT = 4;
        public const int ADK_MANUAL_DELIVERY_IN_QUANTITY = 5;
        public const int ADK_MANUAL_DELIVERY_IN_PRICE_EACH = 6;
        public const int ADK_MANUAL_DELIVERY_IN_CARGO_AMOUNT_EACH = 7;
        public const int ADK_MANUAL_DELIVERY_IN_TEXT = 8;
        public const int ADK_MANUAL_DELIVERY_IN_ACCOUNT = 9;
        public const int ADK_MANUAL_DELIVERY_IN_PROFIT_CENTRE = 10;
        public const int ADK_MANUAL_DELIVERY_IN_PROJECT = 11;
        public const int ADK_MANUAL_DELIVERY_IN_CANCELLED = 12;
        public const int ADK_MANUAL_DELIVERY_IN_JOURNAL_PRINTED = 13;
        public const int ADK_MANUAL_DELIVERY_IN_TIMESTAMP = 14;
        public const int ADK_MANUAL_DELIVERY_IN_SERIAL_NUMBER = 15;
        public const int ADK_MANUAL_DELIVERY_IN_BATCH_NUMBER = 16;
        public const int ADK_MANUAL_DELIVERY_IN_BEST_BEFORE = 17;
        public const int ADK_MANUAL_DELIVERY_IN_LAST = 17;

        public const int ADK_MANUAL_DELIVERY_OUT_FIRST = 0;
        public const int ADK_MANUAL_DELIVERY_OUT_DOCUMENT_NUMBER = 0;
        public const int ADK_MANUAL_DELIVERY_OUT_DATE = 1;
        public const int ADK_MANUAL_DELIVERY_OUT_ARTICLE_NUMBER = 2;
        public const int ADK_MANUAL_DELIVERY_OUT_ARTICLE_NAME = 3;
        public const int ADK_MANUAL_DELIVERY_OUT_UNIT = 4;
        public const int ADK_MANUAL_DELIVERY_OUT_QUANTITY = 5;
        public const int ADK_MANUAL_DELIVERY_OUT_TEXT = 6;
        public const int ADK_MANUAL_DELIVERY_OUT_ACCOUNT = 7;
        public const int ADK_MANUAL_DELIVERY_OUT_PROFIT_CENTRE = 8;
        public const int ADK_MANUAL_DELIVERY_OUT_PROJECT = 9;
        public const int ADK_MANUAL_DELIVERY_OUT_CANCELLED = 10;
        public const int ADK_MANUAL_DELIVERY_OUT_JOURNAL_PRINTED = 11;
        public const int ADK_MANUAL_DELIVERY_OUT_TIMESTAMP = 12;
        public const int ADK_MANUAL_DELIVERY_OUT_SERIAL_NUMBER = 13;
        public const int ADK_MANUAL_DELIVERY_OUT_BATCH_NUMBER = 14;
        public const int ADK_MANUAL_DELIVERY_OUT_BEST_BEFORE = 15;
        public const int ADK_MANUAL_DELIVERY_OUT_LAST = 15;

        /// <summary>
        /// The lower bound of this set is named ADK_DISPATCHER_FIST, so a search for
        /// ADK_DISPATCHER_FIRST finds nothing. The set holds ID, TEXT, OUR_CUSTOMER_NUMBER and
        /// TIMESTAMP.
        /// </summary>
        public const int ADK_DISPATCHER_FIST = 0;
        public const int ADK_DISPATCHER_ID = 0;
        public const int ADK_DISPATCHER_TEXT = 1;
        public const int ADK_DISPATCHER_OUR_CUSTOMER_NUMBER = 2;
        public const int ADK_DISPATCHER_TIMESTAMP = 3;
        public const int ADK_DISPATCHER_LAST = 3;

        /// <summary>
        /// This set belongs to the BOOKING_HEAD table (32), whose rows sit in table 33. The
        /// document is addressed to a supplier: SUPPLIER_NUMBER 1 and SUPPLIER_NAME 2 take the
        /// places that customer fields take in the OOI head.
        /// </summary>
        public const int ADK_BOOKING_FIRST = 0;
        public const int ADK_BOOKING_DOCUMENT_NUMBER = 0;
        public const int ADK_BOOKING_SUPPLIER_NUMBER = 1;
        public const int ADK_BOOKING_SUPPLIER_NAME = 2;
        public const int ADK_BOOKING_MAILING_ADDRESS = 3;
        public const int ADK_BOOKING_MAILING_ADDRESS2 = 4;
        public const int ADK_BOOKING_ZIPCODE = 5;
        public const int ADK_BOOKING_CITY = 6;
        public const int ADK_BOOKING_COUNTRY = 7;
        public const int ADK_BOOKING_DELIVERY_NAME = 8;
        /// <summary>
        /// Delivery fields are postal fields plus 6 for name and address, but plus 7 for zip code,
        /// city and country, because VISITING_ADDRESS sits at 11 between them. MAILING_ADDRESS2 4
        /// gives 10, but ZIPCODE 5 gives 12.
        /// </summary>
        public const int ADK_BOOKING_DELIVERY_MAILING_ADDRESS1 = 9;
        public const int ADK_BOOKING_DELIVERY_MAILING_ADDRESS2 = 10;
        public const int ADK_BOOKING_VISITING_ADDRESS = 11;
        public const int ADK_BOOKING_DELIVERY_ZIPCODE = 12;
        public const int ADK_BOOKING_DELIVERY_CITY = 13;
        public const int ADK_BOOKING_DELIVERY_COUNTRY = 14;
        public const int ADK_BOOKING_SUPPLIER_CUSTOMER_REFERENCE_NAME = 15;
        public const int ADK_BOOKING_SUPPLIER_REFERENCE = 16;
        public const int ADK_BOOKING_OUR_REFERENCE = 17;
        public const int ADK_BOOKING_LANGUAGE_CODE = 18;
        public const int ADK_BOOKING_CURRENCY_CODE = 19;
        public const int ADK_BOOKING_SUPPLIER_ORDER_NUMBER = 20;
        public const int ADK_BOOKING_NOT_DONE = 21;
        public const int ADK_BOOKING_DELIVERED = 22;
        public const int ADK_BOOKING_CANCELLED = 23;
        public const int ADK_BOOKING_PRINTED = 24;
        public const int ADK_BOOKING_CODE_OF_TERMS_OF_PAYMENT = 25;
        public const int ADK_BOOKING_CODE_OF_TERMS_OF_DELIVERY = 26;
        public const int ADK_BOOKING_CODE_OF_WAY_OF_DELIVERY = 27;
        public const int ADK_BOOKING_DATE = 28;
        public const int ADK_BOOKING_DELIVERY_DATE = 29;
        public const int ADK_BOOKING_PROJECT_CODE = 30;
        public const int ADK_BOOKING_PROFIT_CENTRE = 31;
        public const int ADK_BOOKING_TOTAL_AMOUNT = 32;
        public const int ADK_BOOKING_TEXT1 = 33;
        public const int ADK_BOOKING_TEXT2 = 34;
        public const int ADK_BOOKING_TEXT3 = 35;
        public const int ADK_BOOKING_OUR_CUSTOMER_NUMBER = 36;
        public const int ADK_BOOKING_EANLOC = 37;
        public const int ADK_BOOKING_DELIVERY_EANLOC = 38;
        /// <summary>
        /// ROWS 39 and NROWS 40 keep the head-set rule that NROWS is ROWS plus one. CODE_OF_COUNTRY
        /// 41 and DELIVERY_CODE_OF_COUNTRY 42 follow as a pair one apart.
        /// </summary>
        public const int ADK_BOOKING_ROWS = 39;
        public const int ADK_BOOKING_NROWS = 40;
        public const int ADK_BOOKING_CODE_OF_COUNTRY = 41;
        public const int ADK_BOOKING_DELIVERY_CODE_OF_COUNTRY = 42;
        public const int ADK_BOOKING_CONTRACTNR = 43;
        public const int ADK_BOOKING_TIMESTAMP = 44;
        public const int ADK_BOOKING_PRINTOPTION = 45;
        public const int ADK_BOOKING_ELECTRONIC_REFERENCE = 46;
        public const int ADK_BOOKING_ELECTRONIC_ATTACHMENT = 47;
        public const int ADK_BOOKING_LOCAL_REMARK = 48;
        public const int ADK_BOOKING_LAST = 48;

        /// <summary>
        /// A discount row names either a group (ARTICLE_GROUP_FLAG 1, ARTICLE_GROUP 2) or an
        /// article (ARTICLE_NUMBER 3) under one CODE 0.
        /// ADKE_DISCOUNT_AGREEMENT_ROW_INVALID_COMBINATION (487) names the combination of these
        /// fields.
        /// </summary>
        public const int ADK_CODE_OF_CUSTOMER_DISCOUNT_ROW_FIRST = 0;
        public const int ADK_CODE_OF_CUSTOMER_DISCOUNT_ROW_CODE = 0;
        public const int ADK_CODE_OF_CUSTOMER_DISCOUNT_ROW_ARTICLE_GROUP_FLAG = 1;
        public const int ADK_CODE_OF_CUSTOMER_DISCOUNT_ROW_ARTICLE_GROUP = 2;
        public const int ADK_CODE_OF_CUSTOMER_DISCOUNT_ROW_ARTICLE_NUMBER = 3;
        public const int ADK_CODE_OF_CUSTOMER_DISCOUNT_ROW_PRICELIST = 4;
        public const int ADK_CODE_OF_CUSTOMER_DISCOUNT_ROW_ROW_DISCOUNT = 5;
        public const int ADK_CODE_OF_CUSTOMER_DISCOUNT_ROW_TIMESTAMP = 6;
        public const int ADK_CODE_OF_CUSTOMER_DISCOUNT_ROW_LAST = 6;

        /// <summary>
        /// The parcel set keys on NR 0 and ARTICLE_NR 1, with ROWNR 6 and TYPE_OF_ROW 7 for each
        /// component row. The four WRITE_ flags (8 to 11) sit before TIMESTAMP 12.
        /// ADKE_CANT_CHANGE_WRITE_FLAG 282 and 593 carry related names.
        /// </summary>
        public const int ADK_CODE_OF_ARTICLE_PARCEL_FIRST = 0;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_NR = 0;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_ARTICLE_NR = 1;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_TEXT = 2;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_TEXT2 = 3;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_QUANTITY = 4;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_TOTAL = 5;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_ROWNR = 6;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_TYPE_OF_ROW = 7;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_WRITE_OFFER = 8;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_WRITE_ORDER = 9;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_WRITE_INVOICE = 10;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_WRITE_DELIVERY_NOTE = 11;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_TIMESTAMP = 12;
        public const int ADK_CODE_OF_ARTICLE_PARCEL_LAST = 12;

        /// <summary>
        /// Article names lead with LANGUAGE_CODE at 0, before ARTICLE_NUMBER at 1, so this set does
        /// not start with the article number as the article set does.
        /// </summary>
        public const int ADK_CODE_OF_ARTICLE_NAME_FIRST = 0;
        public const int ADK_CODE_OF_ARTICLE_NAME_LANGUAGE_CODE = 0;
        public const int ADK_CODE_OF_ARTICLE_NAME_ARTICLE_NUMBER = 1;
        public const int ADK_CODE_OF_ARTICLE_NAME_NAME = 2;
        public const int ADK_CODE_OF_ARTICLE_NAME_NAME2 = 3;
        public const int ADK_CODE_OF_ARTICLE_NAME_TIMESTAMP = 4;
        public const int ADK_CODE_OF_ARTICLE_NAME_LAST = 4;

        /// <summary>
        /// The price key is PRICE_LIST 0, ARTICLE_NUMBER 1 and QUANTITY 2, with PRICE 3, BASE 4 and
        /// PER_CENT 5. In the purchase-price set BASE is 5 and the per-cent field 9, so the two
        /// sets cannot share ids.
        /// </summary>
        public const int ADK_PRICE_FIRST = 0;
        public const int ADK_PRICE_PRICE_LIST = 0;
        public const int ADK_PRICE_ARTICLE_NUMBER = 1;
        public const int ADK_PRICE_QUANTITY = 2;
        public const int ADK_PRICE_PRICE = 3;
        public const int ADK_PRICE_BASE = 4;
        public const int ADK_PRICE_PER_CENT = 5;
        public const int ADK_PRICE_DATE_OF_CHANGE = 6;
        public const int ADK_PRICE_TIMESTAMP = 7;
        public const int ADK_PRICE_LAST = 7;

        /// <summary>
        /// The purchase price set leads with ARTICLE_NUMBER 0 and SUPPLIER_NUMBER 1, then QUANTITY
        /// 2 and PRICE 3. CHANGED, CHANGED_DATE and PRICE_NEW (6 to 8) sit before PRICE_PER_CENT 9
        /// and TIMESTAMP 10.
        /// </summary>
        public const int ADK_ARTICLE_PURCHASE_PRICE_FIRST = 0;
        public const int ADK_ARTICLE_PURCHASE_PRICE_ARTICLE_NUMBER = 0;
        public const int ADK_ARTICLE_PURCHASE_PRICE_SUPPLIER_NUMBER = 1;
        public const int ADK_ARTICLE_PURCHASE_PRICE_QUANTITY = 2;
        public const int ADK_ARTICLE_PURCHASE_PRICE_PRICE = 3;
        public const int ADK_ARTICLE_PURCHASE_PRICE_SUPPLIER_ARTICLE_NUMBER = 4;
        public const int ADK_ARTICLE_PURCHASE_PRICE_BASE = 5;
        public const int ADK_ARTICLE_PURCHASE_PRICE_CHANGED = 6;
        public const int ADK_ARTICLE_PURCHASE_PRICE_CHANGED_DATE = 7;
        public const int ADK_ARTICLE_PURCHASE_PRICE_PRICE_NEW = 8;
        public const int ADK_ARTICLE_PURCHASE_PRICE_PRICE_PER_CENT = 9;
        public const int ADK_ARTICLE_PURCHASE_PRICE_TIMESTAMP = 10;
        public const int ADK_ARTICLE_PURCHASE_PRICE_LAST = 10;

        /// <summary>
        /// Way of payment adds ACCOUNT at 2, so TIMESTAMP moves to 3. The adjustment-code set has
        /// the same four-field layout of CODE, TEXT, ACCOUNT and TIMESTAMP.
        /// </summary>
        public const int ADK_CODE_OF_WAY_OF_PAYMENT_FIRST = 0;
        public const int ADK_CODE_OF_WAY_OF_PAYMENT_CODE = 0;
        public const int ADK_CODE_OF_WAY_OF_PAYMENT_TEXT = 1;
        public const int ADK_CODE_OF_WAY_OF_PAYMENT_ACCOUNT = 2;
        public const int ADK_CODE_OF_WAY_OF_PAYMENT_TIMESTAMP = 3;
        public const int ADK_CODE_OF_WAY_OF_PAYMENT_LAST = 3;

        /// <summary>
        /// ARRIVAL_DATE (5) and DN_ARRIVAL_DATE (16) are separate fields, and DN_NUMBER (18) is
        /// distinct from DELIVERY_NUMBER (3). The DN_ fields come after ROWS 14 and NROWS 15.
        /// </summary>
        public const int ADK_DELIVERY_NOTE_FIRST = 0;
        public const int ADK_DELIVERY_NOTE_DOCUMENT_NUMBER = 0;
        public const int ADK_DELIVERY_NOTE_SUPPLIER_NUMBER = 1;
        public const int ADK_DELIVERY_NOTE_SUPPLIER_NAME = 2;
        public const int ADK_DELIVERY_NOTE_DELIVERY_NUMBER = 3;
        public const int ADK_DELIVERY_NOTE_DATE = 4;
        public const int ADK_DELIVERY_NOTE_ARRIVAL_DATE = 5;
        public const int ADK_DELIVERY_NOTE_CANCELLED = 6;
        public const int ADK_DELIVERY_NOTE_NOTE1 = 7;
        public const int ADK_DELIVERY_NOTE_NOTE2 = 8;
        public const int ADK_DELIVERY_NOTE_NOTE3 = 9;
        public const int ADK_DELIVERY_NOTE_PROJECT_CODE = 10;
        public const int ADK_DELIVERY_NOTE_PROFIT_CENTRE = 11;
        public const int ADK_DELIVERY_NOTE_INVOICE_SENT = 12;
        public const int ADK_DELIVERY_NOTE_CURRENCY_CODE = 13;
        public const int ADK_DELIVERY_NOTE_ROWS = 14;
        public const int ADK_DELIVERY_NOTE_NROWS = 15;
        public const int ADK_DELIVERY_NOTE_DN_ARRIVAL_DATE = 16;
        public const int ADK_DELIVERY_NOTE_DN_DELIVER_DATE = 17;
        public const int ADK_DELIVERY_NOTE_DN_NUMBER = 18;
        public const int ADK_DELIVERY_NOTE_DN_NOT_DONE = 19;
        public const int ADK_DELIVERY_NOTE_DN_CREATED_EDI = 20;
        public const int ADK_DELIVERY_NOTE_INV_DATE = 21;
        public const int ADK_DELIVERY_NOTE_TIMESTAMP = 22;
        public const int ADK_DELIVERY_NOTE_LOCAL_REMARK = 23;
        public const int ADK_DELIVERY_NOTE_LAST = 23;

        /// <summary>
        /// The package head spans 0 to 14 with no unused ids. The blank lines between constants
        /// carry no meaning for the numbering.
        /// </summary>
        public const int ADK_PACKAGE_HEAD_FIRST = 0;
        public const int ADK_PACKAGE_HEAD_PACKAGE_NUMBER = 0;

        /// <summary>
        /// PACKAGE_REFERENCE at 1 has no counterpart in the imp package head. Every later imp head
        /// id is this set's id minus 1: QUANTITY 2 here is 1 there, and BEST_BEFORE 12 is 11.
        /// </summary>
        public const int ADK_PACKAGE_HEAD_PACKAGE_REFERENCE = 1;

        public const int ADK_PACKAGE_HEAD_QUANTITY = 2;

        public const int ADK_PACKAGE_HEAD_TYPE = 3;

        public const int ADK_PACKAGE_HEAD_GROSS_WEIGHT = 4;

        public const int ADK_PACKAGE_HEAD_GROSS_VOLUME = 5;

        public const int ADK_PACKAGE_HEAD_NET_WEIGHT = 6;

        public const int ADK_PACKAGE_HEAD_NET_VOLUME = 7;

        public const int ADK_PACKAGE_HEAD_AREA = 8;

        public const int ADK_PACKAGE_HEAD_IDENT = 9;

        public const int ADK_PACKAGE_HEAD_BATCH_NUMBER = 10;

        public const int ADK_PACKAGE_HEAD_CONNECTION_DOCUMENT = 11;

        public const int ADK_PACKAGE_HEAD_BEST_BEFORE = 12;

        public const int ADK_PACKAGE_HEAD_ROWS = 13;
        public const int ADK_PACKAGE_HEAD_NROWS = 14;
        public const int ADK_PACKAGE_HEAD_LAST = 14;

        /// <summary>
        /// Package rows and imp package rows agree on 0 to 6, ROWNR through BEST_BEFORE. Only the
        /// package row set adds ORDER_ROW_NUMBER at 7, so LAST is 7 here and 6 there.
        /// </summary>
        public const int ADK_PACKAGE_ROW_FIRST = 0;

        public const int ADK_PACKAGE_ROW_ROWNR = 0;

        public const int ADK_PACKAGE_ROW_NAME = 1;

        public const int ADK_PACKAGE_ROW_QUANTITY = 2;

        public const int ADK_PACKAGE_ROW_ARTICLE_NUMBER = 3;

        public const int ADK_PACKAGE_ROW_SERIAL_NUMBER = 4;

        public const int ADK_PACKAGE_ROW_BATCH_NUMBER = 5;

        public const int ADK_PACKAGE_ROW_BEST_BEFORE = 6;

        public const int ADK_PACKAGE_ROW_ORDER_ROW_NUMBER = 7;
        public const int ADK_PACKAGE_ROW_LAST = 7;

        /// <summary>
        /// The imp package head is the package head without PACKAGE_REFERENCE, so its ids from
        /// QUANTITY on are one lower. ROWS 12 and NROWS 13 keep the one-apart rule.
        /// </summary>
        public const int ADK_IMP_PACKAGE_HEAD_FIRST = 0;
        public const int ADK_IMP_PACKAGE_HEAD_PACKAGE_NUMBER = 0;

        public const int ADK_IMP_PACKAGE_HEAD_QUANTITY = 1;

        public const int ADK_IMP_PACKAGE_HEAD_TYPE = 2;

        public const int ADK_IMP_PACKAGE_HEAD_GROSS_WEIGHT = 3;

        public const int ADK_IMP_PACKAGE_HEAD_GROSS_VOLUME = 4;

        public const int ADK_IMP_PACKAGE_HEAD_NET_WEIGHT = 5;

        public const int ADK_IMP_PACKAGE_HEAD_NET_VOLUME = 6;

        public const int ADK_IMP_PACKAGE_HEAD_AREA = 7;

        public const int ADK_IMP_PACKAGE_HEAD_IDENT = 8;

        public const int ADK_IMP_PACKAGE_HEAD_BATCH_NUMBER = 9;

        public const int ADK_IMP_PACKAGE_HEAD_CONNECTION_DOCUMENT = 10;

        public const int ADK_IMP_PACKAGE_HEAD_BEST_BEFORE = 11;
        public const int ADK_IMP_PACKAGE_HEAD_ROWS = 12;
        public const int ADK_IMP_PACKAGE_HEAD_NROWS = 13;
        public const int ADK_IMP_PACKAGE_HEAD_LAST = 13;

        /// <summary>
        /// The ids here match the package row set one for one from 0 to 6. Copying row fields
        /// between the two sets by number is consistent only up to BEST_BEFORE.
        /// </summary>
        public const int ADK_IMP_PACKAGE_ROW_FIRST = 0;

        public const int ADK_IMP_PACKAGE_ROW_ROWNR = 0;

        public const int ADK_IMP_PACKAGE_ROW_NAME = 1;

        public const int ADK_IMP_PACKAGE_ROW_QUANTITY = 2;

        public const int ADK_IMP_PACKAGE_ROW_ARTICLE_NUMBER = 3;

        public const int ADK_IMP_PACKAGE_ROW_SERIAL_NUMBER = 4;

        public const int ADK_IMP_PACKAGE_ROW_BATCH_NUMBER = 5;

        public const int ADK_IMP_PACKAGE_ROW_BEST_BEFORE = 6;
        public const int ADK_IMP_PACKAGE_ROW_LAST = 6;

        /// <summary>
        /// The delivery address set is keyed by CUSTOMER_NUMBER at 0, while the address's own ID
        /// sits near the end at 15. The customer and OOI head sets hold a DELIVERY_ID field at 111
        /// and 139.
        /// </summary>
        public const int ADK_DELIVERY_FIRST = 0;
        public const int ADK_DELIVERY_CUSTOMER_NUMBER = 0;
        public const int ADK_DELIVERY_NAME = 1;
        public const int ADK_DELIVERY_ADDRESS = 2;
        public const int ADK_DELIVERY_ADDRESS2 = 3;
        public const int ADK_DELIVERY_EANLOC = 4;
        public const int ADK_DELIVERY_VISITING_ADDRESS = 5;
        public const int ADK_DELIVERY_ZIPCODE = 6;
        public const int ADK_DELIVERY_CITY = 7;
        public const int ADK_DELIVERY_CODE_OF_COUNTRY = 8;
        public const int ADK_DELIVERY_COUNTRY = 9;
        public const int ADK_DELIVERY_TELEPHONE1 = 10;
        public const int ADK_DELIVERY_TELEPHONE2 = 11;
        public const int ADK_DELIVERY_TELEPHONE3 = 12;
        public const int ADK_DELIVERY_FAX = 13;
        public const int ADK_DELIVERY_TIMESTAMP = 14;
        public const int ADK_DELIVERY_ID = 15;
        public const int ADK_DELIVERY_VATNO = 16;
        public const int ADK_DELIVERY_LAST = 16;

        /// <summary>
        /// PRM2 ids run 0 to 69, then resume at 92, so 70 to 91 have no names and the 97 slots
        /// below LAST hold 75 names. VAT1 to VAT4 take 0 to 3, so VATn is n-1.
        /// </summary>
        public const int ADK_PRM2_FIRST = 0;
        public const int ADK_PRM2_VAT1 = 0;
        public const int ADK_PRM2_VAT2 = 1;
        public const int ADK_PRM2_VAT3 = 2;
        public const int ADK_PRM2_VAT4 = 3;
        public const int ADK_PRM2_NORM = 4;
        public const int ADK_PRM2_DEFAULT_VATCODE_CARGO_FEE = 5;
        public const int ADK_PRM2_DEFAULT_VATCODE_DISPATCH_FEE = 6;
        public const int ADK_PRM2_DEFAULT_VATCODE_DEMAND_FEE = 7;
        public const int ADK_PRM2_LIMIT_DISPATCH_FEE = 8;
        public const int ADK_PRM2_LIMIT_CARGO_FEE = 9;
        public const int ADK_PRM2_DEFAULT_PRICELIST = 10;
        /// <summary>
        /// The DEFAULT_CUST_ run (11 to 28) gives defaults whose names mirror customer fields at
        /// other ids: for example DEFAULT_CUST_CREDIT_LIMIT 16 here and ADK_CUSTOMER_CREDIT_LIMIT
        /// 48.
        /// </summary>
        public const int ADK_PRM2_DEFAULT_CUST_EXPORT = 11;
        public const int ADK_PRM2_DEFAULT_CUST_EU_CUSTOMER = 12;
        public const int ADK_PRM2_DEFAULT_CUST_PAYMENT_TERMS = 13;
        public const int ADK_PRM2_DEFAULT_CUST_DELIVERY_TERMS = 14;
        public const int ADK_PRM2_DEFAULT_CUST_DELIVERY_WAY = 15;
        public const int ADK_PRM2_DEFAULT_CUST_CREDIT_LIMIT = 16;
        public const int ADK_PRM2_DEFAULT_CUST_CATEGORY = 17;
        public const int ADK_PRM2_DEFAULT_CUST_SELLER = 18;
        public const int ADK_PRM2_DEFAULT_CUST_DISTRICT = 19;
        public const int ADK_PRM2_DEFAULT_CUST_INTEREST_INVOICE = 20;
        public const int ADK_PRM2_DEFAULT_CUST_REMINDER = 21;
        public const int ADK_PRM2_DEFAULT_CUST_DEMAND_FEE = 22;
        public const int ADK_PRM2_DEFAULT_CUST_DO_NOT_CREATE_BACKORDER = 23;
        public const int ADK_PRM2_DEFAULT_CUST_DISPATCH_FEE = 24;
        public const int ADK_PRM2_DEFAULT_CUST_SUMMARY_INVOICE = 25;
        public const int ADK_PRM2_DEFAULT_CUST_CARGO_FEE = 26;
        public const int ADK_PRM2_DEFAULT_CUST_DISPATCHER = 27;
        public const int ADK_PRM2_DEFAULT_CUST_ADDRESS_TO_BOOKING = 28;
        public const int ADK_PRM2_DEFAULT_OOI_OUR_REFERENCE_NAME = 29;
        public const int ADK_PRM2_DEFAULT_OOI_DISPATCH_FEE = 30;
        public const int ADK_PRM2_DEFAULT_OOI_CARGO_FEE = 31;
        public const int ADK_PRM2_DEFAULT_OOI_CARGO_FEE_INCL_VAT = 32;
        public const int ADK_PRM2_DEFAULT_OOI_DISPATCH_FEE_INCL_VAT = 33;
        public const int ADK_PRM2_DEFAULT_INVOICE_CREDIT_NOTE_STORAGE_AFFECT = 34;
        public const int ADK_PRM2_DEFAULT_OFFER_VALID_TIME = 35;
        /// <summary>
        /// The three NEXT_*_NO fields for customer, supplier and article sit together at 36 to 38.
        /// </summary>
        public const int ADK_PRM2_NEXT_CUSTOMER_NO = 36;
        public const int ADK_PRM2_NEXT_SUPPLIER_NO = 37;
        public const int ADK_PRM2_NEXT_ARTICLE_NO = 38;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_CASH = 39;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_PGIRO = 40;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_BGIRO = 41;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_CUSTOMER_CLAIM = 42;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_VAT_IN = 43;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_SUPPL_DEBT = 44;
        /// <summary>
        /// The default VAT accounts follow DEFAULT_ACCOUNT_VATn = 44+n, so VAT2 is 46. This is a
        /// different offset from the OOI head's VATn_ACCOUNT (80+n) and the agreement head's
        /// (64+n).
        /// </summary>
        public const int ADK_PRM2_DEFAULT_ACCOUNT_VAT1 = 45;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_VAT2 = 46;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_VAT3 = 47;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_VAT4 = 48;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_SALES = 49;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_SALES_EXPORT = 50;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_ROUND = 51;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_DISP_FEE = 52;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_DISP_FEE_EXPORT = 53;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_CARGO_FEE = 54;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_CARGO_FEE_EXP = 55;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_DISCOUNT = 56;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_CUST_INTEREST = 57;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_DEMAND_FEE = 58;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_DEMAND_FEE_EXPORT = 59;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_SUP_INV_CARGO_FEE = 60;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_DISOUNT_EXPORT = 61;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_CURRENCY_ADJ = 62;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_SALES_EU = 63;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_DISP_FEE_EU = 64;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_CARGO_FEE_EU = 65;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_DISCOUNT_EU = 66;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_PAYMENT_FEE = 67;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_VAT_EU = 68;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_DEBT_DELIV_NOTE = 69;
        /// <summary>
        /// The OSS accounts mirror the EU accounts but not at one fixed offset: SALES_EU 63 gives
        /// SALES_OSS 92 (+29), and VAT_EU 68 gives VAT_OSS 93 (+25). DISP_FEE, CARGO_FEE and
        /// DISCOUNT step +30 each (64, 65, 66 give 94, 95, 96).
        /// </summary>
        public const int ADK_PRM2_DEFAULT_ACCOUNT_SALES_OSS = 92;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_VAT_OSS = 93;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_DISP_FEE_OSS = 94;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_CARGO_FEE_OSS = 95;
        public const int ADK_PRM2_DEFAULT_ACCOUNT_DISCOUNT_OSS = 96;
        public const int ADK_PRM2_LAST = 96;

        /// <summary>
        /// In the customer reference set, SIGN and NAME lack the CUSTOMER part, and two names,
        /// ..._CUSTOMER_TIMESTAMP and ..._TIMESTAMP, both give 3. The two cannot be case labels in
        /// one switch. The supplier reference set uses the same numbers, 0 to 3.
        /// </summary>
        public const int ADK_CODE_OF_YOUR_REF_CUSTOMER_FIRST = 0;
        public const int ADK_CODE_OF_YOUR_REF_CUSTOMER_NUMBER = 0;
        public const int ADK_CODE_OF_YOUR_REF_SIGN = 1;
        public const int ADK_CODE_OF_YOUR_REF_NAME = 2;
        public const int ADK_CODE_OF_YOUR_REF_CUSTOMER_TIMESTAMP = 3;
        public const int ADK_CODE_OF_YOUR_REF_TIMESTAMP = 3;
        public const int ADK_CODE_OF_YOUR_REF_CUSTOMER_LAST = 3;

        public const int ADK_CODE_OF_YOUR_REF_SUPPLIER_FIRST = 0;
        public const int ADK_CODE_OF_YOUR_REF_SUPPLIER_NUMBER = 0;
        public const int ADK_CODE_OF_YOUR_REF_SUPPLIER_SIGN = 1;
        public const int ADK_CODE_OF_YOUR_REF_SUPPLIER_NAME = 2;
        public const int ADK_CODE_OF_YOUR_REF_SUPPLIER_TIMESTAMP = 3;
        public const int ADK_CODE_OF_YOUR_REF_SUPPLIER_LAST = 3;

        /// <summary>
        /// The country set holds CODE 0, COUNTRY 1 and ISO 2. Customer, supplier, OOI head,
        /// booking, contacts and delivery address refer to it through CODE_OF_COUNTRY fields at ids
        /// of their own.
        /// </summary>
        public const int ADK_CODE_OF_COUNTRY_CODE_FIRST = 0;
        public const int ADK_CODE_OF_COUNTRY_CODE_CODE = 0;
        public const int ADK_CODE_OF_COUNTRY_CODE_COUNTRY = 1;
        public const int ADK_CODE_OF_COUNTRY_CODE_ISO = 2;
        public const int ADK_CODE_OF_COUNTRY_CODE_TIMESTAMP = 3;
        public const int ADK_CODE_OF_COUNTRY_CODE_LAST = 3;

        /// <summary>
        /// Contacts key on ID 0 and SIGN 1. A contact belongs to a customer (3) or a supplier (4)
        /// through two separate fields. DELETE_INCLUDE_MAIN_REF (22) sits just before TIMESTAMP 23.
        /// </summary>
        public const int ADK_CONTACTS_FIRST = 0;
        public const int ADK_CONTACTS_ID = 0;
        public const int ADK_CONTACTS_SIGN = 1;
        public const int ADK_CONTACTS_NAME = 2;
        public const int ADK_CONTACTS_CUSTOMER_NUMBER = 3;
        public const int ADK_CONTACTS_SUPPLIER_NUMBER = 4;
        public const int ADK_CONTACTS_TITLE = 5;
        public const int ADK_CONTACTS_TELEPHONE = 6;
        public const int ADK_CONTACTS_TELEPHONE2 = 7;
        public const int ADK_CONTACTS_MOBILEPHONE = 8;
        public const int ADK_CONTACTS_EMAIL = 9;
        public const int ADK_CONTACTS_COMPANY_NAME = 10;
        public const int ADK_CONTACTS_MAILING_ADDRESS = 11;
        public const int ADK_CONTACTS_MAILING_ADDRESS2 = 12;
        public const int ADK_CONTACTS_VISITING_ADDRESS = 13;
        public const int ADK_CONTACTS_ZIP_CODE = 14;
        public const int ADK_CONTACTS_CITY = 15;
        public const int ADK_CONTACTS_CODE_OF_COUNTRY = 16;
        public const int ADK_CONTACTS_COUNTRY = 17;
        public const int ADK_CONTACTS_NOTES = 18;
        public const int ADK_CONTACTS_ACCEPT_COMMERCIAL_EMAIL = 19;
        public const int ADK_CONTACTS_ACCEPT_COMMERCIAL_SMS = 20;
        public const int ADK_CONTACTS_CATEGORY = 21;
        public const int ADK_CONTACTS_DELETE_INCLUDE_MAIN_REF = 22;
        public const int ADK_CONTACTS_TIMESTAMP = 23;
        public const int ADK_CONTACTS_LAST = 23;

        /// <summary>
        /// Contact titles and contact groups share the layout ID 0, NAME 1, TIMESTAMP 2. The error
        /// codes 502 and 504 carry NAME_EXIST in their names.
        /// </summary>
        public const int ADK_CODE_OF_CONTACT_TITLE_FIRST = 0;
        public const int ADK_CODE_OF_CONTACT_TITLE_ID = 0;
        public const int ADK_CODE_OF_CONTACT_TITLE_NAME = 1;
        public const int ADK_CODE_OF_CONTACT_TITLE_TIMESTAMP = 2;
        public const int ADK_CODE_OF_CONTACT_TITLE_LAST = 2;

        public const int ADK_CODE_OF_CONTACT_GROUPS_FIRST = 0;
        public const int ADK_CODE_OF_CONTACT_GROUPS_ID = 0;
        public const int ADK_CODE_OF_CONTACT_GROUPS_NAME = 1;
        public const int ADK_CODE_OF_CONTACT_GROUPS_TIMESTAMP = 2;
        public const int ADK_CODE_OF_CONTACT_GROUPS_LAST = 2;

        /// <summary>
        /// Group membership links CONTACT_ID 0 to GROUP_ID 1 and also carries GROUP_NAME at 2.
        /// </summary>
        public const int ADK_CODE_OF_CONTACT_GROUP_CONTACTS_FIRST = 0;
        public const int ADK_CODE_OF_CONTACT_GROUP_CONTACTS_CONTACT_ID = 0;
        public const int ADK_CODE_OF_CONTACT_GROUP_CONTACTS_GROUP_ID = 1;
        public const int ADK_CODE_OF_CONTACT_GROUP_CONTACTS_GROUP_NAME = 2;
        public const int ADK_CODE_OF_CONTACT_GROUP_CONTACTS_TIMESTAMP = 3;
        public const int ADK_CODE_OF_CONTACT_GROUP_CONTACTS_LAST = 3;

        /// <summary>
        /// The customer payment set holds several amount pairs split by currency: AMOUNT_CURRENCY 7
        /// with AMOUNT_KR 8, and ADJUSTMENT 21 with ADJUSTMENT_KR 22. STATUS (12) and STATUS_C (30)
        /// are distinct fields.
        /// </summary>
        public const int ADK_CUSTOMERPAYMENT_FIRST = 0;
        public const int ADK_CUSTOMERPAYMENT_NR = 0;
        public const int ADK_CUSTOMERPAYMENT_INVOICE_NUMBER = 1;
        public const int ADK_CUSTOMERPAYMENT_DATE = 2;
        public const int ADK_CUSTOMERPAYMENT_ADJUSTMENT_FL = 3;
        public const int ADK_CUSTOMERPAYMENT_ADJUSTMENT_DUE_TO_CURRENCY = 4;
        public const int ADK_CUSTOMERPAYMENT_FEE = 5;
        public const int ADK_CUSTOMERPAYMENT_CURRENCY_RATE = 6;
        public const int ADK_CUSTOMERPAYMENT_AMOUNT_CURRENCY = 7;
        public const int ADK_CUSTOMERPAYMENT_AMOUNT_KR = 8;
        public const int ADK_CUSTOMERPAYMENT_PAYTEXT = 9;
        public const int ADK_CUSTOMERPAYMENT_CURRENCY_CODE = 10;
        public const int ADK_CUSTOMERPAYMENT_PAYMENT_CODE = 11;
        public const int ADK_CUSTOMERPAYMENT_STATUS = 12;
        /// <summary>
        /// VERID (13), VER_NUMBER (16) and VER_SERIES (17) are three separate fields. The supplier
        /// payment set holds VERNR, VER_SERIE and VER_ID at 16, 39 and 45.
        /// </summary>
        public const int ADK_CUSTOMERPAYMENT_VERID = 13;
        public const int ADK_CUSTOMERPAYMENT_INCLUDED_IN_PAYMENT_BATCH = 14;
        public const int ADK_CUSTOMERPAYMENT_JOURNAL_NUMBER = 15;
        public const int ADK_CUSTOMERPAYMENT_VER_NUMBER = 16;
        public const int ADK_CUSTOMERPAYMENT_VER_SERIES = 17;
        public const int ADK_CUSTOMERPAYMENT_AMOUNT_OUT = 18;
        public const int ADK_CUSTOMERPAYMENT_AMOUNT = 19;
        public const int ADK_CUSTOMERPAYMENT_ADJUSTMENT_CODE = 20;
        public const int ADK_CUSTOMERPAYMENT_ADJUSTMENT = 21;
        public const int ADK_CUSTOMERPAYMENT_ADJUSTMENT_KR = 22;
        public const int ADK_CUSTOMERPAYMENT_ACCOUNT = 23;
        public const int ADK_CUSTOMERPAYMENT_CANCELLED = 24;
        public const int ADK_CUSTOMERPAYMENT_ROW_NUMBER = 25;
        public const int ADK_CUSTOMERPAYMENT_CONNECTION_ROW = 26;
        public const int ADK_CUSTOMERPAYMENT_FILE_FL = 27;
        public const int ADK_CUSTOMERPAYMENT_NOT_DONE = 28;
        public const int ADK_CUSTOMERPAYMENT_INVOICE_REF = 29;
        public const int ADK_CUSTOMERPAYMENT_STATUS_C = 30;
        public const int ADK_CUSTOMERPAYMENT_SETTLED = 31;
        public const int ADK_CUSTOMERPAYMENT_SETTLED_INVOICE_NR = 32;
        public const int ADK_CUSTOMERPAYMENT_AMOUNT_FEE = 33;
        public const int ADK_CUSTOMERPAYMENT_AMOUNTDEMAND = 34;
        public const int ADK_CUSTOMERPAYMENT_AMOUNT_CANCELLED = 35;
        public const int ADK_CUSTOMERPAYMENT_AMOUNT_PAID = 36;
        public const int ADK_CUSTOMERPAYMENT_ROW_TYPE = 37;
        public const int ADK_CUSTOMERPAYMENT_TIMESTAMP = 38;
        public const int ADK_CUSTOMERPAYMENT_LAST = 38;

        public const int ADK_CODE_OF_ADJUSTMENT_CODE_FIRST = 0;
        public const int ADK_CODE_OF_ADJUSTMENT_CODE_CODE = 0;
        public const int ADK_CODE_OF_ADJUSTMENT_CODE_TEXT = 1;
        public const int ADK_CODE_OF_ADJUSTMENT_CODE_ACCOUNT = 2;
        public const int ADK_CODE_OF_ADJUSTMENT_CODE_TIMESTAMP = 3;
        public const int ADK_CODE_OF_ADJUSTMENT_CODE_LAST = 3;

        /// <summary>
        /// The supplier payment set opens with PAYORDER, PAYROW and NR at 0 to 2. DATE (6), EXPDATE
        /// (7) and PAYDATE (40) are separate dates, and AMOUNT (41) is separate from the AMOUNT_V
        /// and AMOUNT_I pair at 8 and 9.
        /// </summary>
        public const int ADK_SUPPLIERPAYMENT_FIRST = 0;
        public const int ADK_SUPPLIERPAYMENT_PAYORDER = 0;
        public const int ADK_SUPPLIERPAYMENT_PAYROW = 1;
        public const int ADK_SUPPLIERPAYMENT_NR = 2;
        public const int ADK_SUPPLIERPAYMENT_TYPE = 3;
        public const int ADK_SUPPLIERPAYMENT_SUBTYPE = 4;
        public const int ADK_SUPPLIERPAYMENT_INVOICE_NR = 5;
        public const int ADK_SUPPLIERPAYMENT_DATE = 6;
        public const int ADK_SUPPLIERPAYMENT_EXPDATE = 7;
        public const int ADK_SUPPLIERPAYMENT_AMOUNT_V = 8;
        public const int ADK_SUPPLIERPAYMENT_AMOUNT_I = 9;
        public const int ADK_SUPPLIERPAYMENT_INFO = 10;
        public const int ADK_SUPPLIERPAYMENT_OCR = 11;
        public const int ADK_SUPPLIERPAYMENT_SACCOUNT = 12;
        public const int ADK_SUPPLIERPAYMENT_UACCOUNT = 13;
        public const int ADK_SUPPLIERPAYMENT_ROW = 14;
        public const int ADK_SUPPLIERPAYMENT_JOURNAL = 15;
        public const int ADK_SUPPLIERPAYMENT_VERNR = 16;
        public const int ADK_SUPPLIERPAYMENT_PAYED = 17;
        public const int ADK_SUPPLIERPAYMENT_CANCELLED = 18;
        public const int ADK_SUPPLIERPAYMENT_CON_SPEC = 19;
        public const int ADK_SUPPLIERPAYMENT_PAYMENT_CODE = 20;
        public const int ADK_SUPPLIERPAYMENT_SUPPLIER_NR = 21;
        public const int ADK_SUPPLIERPAYMENT_SUPPLIER_NAME = 22;
        public const int ADK_SUPPLIERPAYMENT_SUPPLIER_CUSTOMER_NR = 23;
        public const int ADK_SUPPLIERPAYMENT_SUPPLIER_ADR1 = 24;
        public const int ADK_SUPPLIERPAYMENT_SUPPLIER_ADR2 = 25;
        public const int ADK_SUPPLIERPAYMENT_SUPPLIER_ZIPCODE = 26;
        public const int ADK_SUPPLIERPAYMENT_SUPPLIER_CITY = 27;
        public const int ADK_SUPPLIERPAYMENT_SUPPLIER_COUNTRY = 28;
        public const int ADK_SUPPLIERPAYMENT_CURRENCY_CODE = 29;
        public const int ADK_SUPPLIERPAYMENT_ACCOUNT_NR = 30;
        public const int ADK_SUPPLIERPAYMENT_CURRENCY_RATE = 31;
        /// <summary>
        /// KAMOUNT_V (32), AAMOUNT_V (33) and AAMOUNT_I (34) follow the V/I suffix pairing of
        /// AMOUNT_V and AMOUNT_I at 8 and 9.
        /// </summary>
        public const int ADK_SUPPLIERPAYMENT_KAMOUNT_V = 32;
        public const int ADK_SUPPLIERPAYMENT_AAMOUNT_V = 33;
        public const int ADK_SUPPLIERPAYMENT_AAMOUNT_I = 34;
        public const int ADK_SUPPLIERPAYMENT_CURRENCY_ACCOUNT = 35;
        public const int ADK_SUPPLIERPAYMENT_FEE_CODE = 36;
        public const int ADK_SUPPLIERPAYMENT_FEE_AMOUNT = 37;
        public const int ADK_SUPPLIERPAYMENT_FEE_ACCOUNT = 38;
        public const int ADK_SUPPLIERPAYMENT_VER_SERIE = 39;
        public const int ADK_SUPPLIERPAYMENT_PAYDATE = 40;
        public const int ADK_SUPPLIERPAYMENT_AMOUNT = 41;
        public const int ADK_SUPPLIERPAYMENT_INVNR = 42;
        public const int ADK_SUPPLIERPAYMENT_PGIRO = 43;
        public const int ADK_SUPPLIERPAYMENT_BGIRO = 44;
        public const int ADK_SUPPLIERPAYMENT_VER_ID = 45;
        public const int ADK_SUPPLIERPAYMENT_STATUS = 46;
        public const int ADK_SUPPLIERPAYMENT_PAYTXT = 47;
        public const int ADK_SUPPLIERPAYMENT_TIMESTAMP = 48;
        public const int ADK_SUPPLIERPAYMENT_LAST = 48;

        /// <summary>
        /// The verification head leads with AAR_ID 0 and VER_NR 1. The row set starts with the same
        /// two fields and adds ROW at 2, and the attachment set starts with the same two as well.
        /// </summary>
        public const int ADK_VERIFICATION_HEAD_FIRST = 0;

        public const int ADK_VERIFICATION_HEAD_AAR_ID = 0;

        public const int ADK_VERIFICATION_HEAD_VER_NR = 1;

        public const int ADK_VERIFICATION_HEAD_DATE1 = 2;

        public const int ADK_VERIFICATION_HEAD_DATE2 = 3;

        public const int ADK_VERIFICATION_HEAD_DATE3 = 4;

        public const int ADK_VERIFICATION_HEAD_INFO = 5;

        /// <summary>
        /// DEBIT and CREDIT (6, 7) each have an _R twin two above (8, 9). ROWS 14 and NROWS 15 keep
        /// the one-apart rule, and VER_SERIE sits at 16.
        /// </summary>
        public const int ADK_VERIFICATION_HEAD_DEBIT = 6;

        public const int ADK_VERIFICATION_HEAD_CREDIT = 7;

        public const int ADK_VERIFICATION_HEAD_DEBIT_R = 8;

        public const int ADK_VERIFICATION_HEAD_CREDIT_R = 9;

        public const int ADK_VERIFICATION_HEAD_SIGN = 10;

        public const int ADK_VERIFICATION_HEAD_KSIGN = 11;

        public const int ADK_VERIFICATION_HEAD_CORRECTS = 12;

        public const int ADK_VERIFICATION_HEAD_CORRECTED = 13;

        public const int ADK_VERIFICATION_HEAD_ROWS = 14;
        public const int ADK_VERIFICATION_HEAD_NROWS = 15;
        public const int ADK_VERIFICATION_HEAD_VER_SERIE = 16;
        public const int ADK_VERIFICATION_HEAD_TYPE_OF_JOURNAL = 17;
        public const int ADK_VERIFICATION_HEAD_JOURNAL_NR = 18;
        public const int ADK_VERIFICATION_HEAD_TIMESTAMP = 19;
        public const int ADK_VERIFICATION_HEAD_LAST = 19;

        /// <summary>
        /// Row fields shift by one against the head from DATE1 on: DATE1 is 3 here and 2 in the
        /// head. VER_SERIE is last here at 15, while in the head it is 16.
        /// </summary>
        public const int ADK_VERIFICATION_ROW_FIRST = 0;

        public const int ADK_VERIFICATION_ROW_AAR_ID = 0;

        public const int ADK_VERIFICATION_ROW_VER_NR = 1;

        public const int ADK_VERIFICATION_ROW_ROW = 2;

        public const int ADK_VERIFICATION_ROW_DATE1 = 3;

        public const int ADK_VERIFICATION_ROW_DATE2 = 4;

        public const int ADK_VERIFICATION_ROW_AMOUNT = 5;

        public const int ADK_VERIFICATION_ROW_ADDED = 6;

        public const int ADK_VERIFICATION_ROW_DELETED = 7;

        public const int ADK_VERIFICATION_ROW_ACCOUNT = 8;

        public const int ADK_VERIFICATION_ROW_INFO = 9;

        public const int ADK_VERIFICATION_ROW_PROJECT = 10;

        public const int ADK_VERIFICATION_ROW_PROFIT_CENTRE = 11;

        public const int ADK_VERIFICATION_ROW_KSIGN = 12;

        public const int ADK_VERIFICATION_ROW_SUB_ACCOUNT = 13;

        public const int ADK_VERIFICATION_ROW_QUANTITY = 14;
        public const int ADK_VERIFICATION_ROW_VER_SERIE = 15;
        public const int ADK_VERIFICATION_ROW_LAST = 15;

        /// <summary>
        /// The booking year set holds ID 0, START 1, END 2 and TIMESTAMP 3, then APTYPE,
        /// LOCKED_MONTH and YEAR_LOCKED after the timestamp. The error codes
        /// ADKE_VERIFICATION_YEAR_LOCKED 457 and ADKE_VERIFICATION_MONTH_LOCKED 461 carry matching
        /// names.
        /// </summary>
        public const int ADK_CODE_OF_BOOKINGYEAR_FIRST = 0;
        public const int ADK_CODE_OF_BOOKINGYEAR_ID = 0;
        public const int ADK_CODE_OF_BOOKINGYEAR_START = 1;
        public const int ADK_CODE_OF_BOOKINGYEAR_END = 2;
        public const int ADK_CODE_OF_BOOKINGYEAR_TIMESTAMP = 3;
        public const int ADK_CODE_OF_BOOKINGYEAR_APTYPE = 4;
        public const int ADK_CODE_OF_BOOKINGYEAR_LOCKED_MONTH = 5;
        public const int ADK_CODE_OF_BOOKINGYEAR_YEAR_LOCKED = 6;
        public const int ADK_CODE_OF_BOOKINGYEAR_LAST = 6;

        /// <summary>
        /// The discount code set leads with FILTER at 0, not CODE, which sits at 1, followed by
        /// PER_CENT 2.
        /// </summary>
        public const int ADK_CODE_OF_DISCOUNT_FIRST = 0;
        public const int ADK_CODE_OF_DISCOUNT_FILTER = 0;
        public const int ADK_CODE_OF_DISCOUNT_CODE = 1;
        public const int ADK_CODE_OF_DISCOUNT_PER_CENT = 2;
        public const int ADK_CODE_OF_DISCOUNT_TIMESTAMP = 3;
        public const int ADK_CODE_OF_DISCOUNT_LAST = 3;

        /// <summary>
        /// The tax reduction set keys on DOCUMENT_CONNECTION_NUMBER 0. DOCTYPE (10) comes after
        /// TIMESTAMP (9), so LAST is not the timestamp here.
        /// </summary>
        public const int ADK_TAX_REDUCTION_FIRST = 0;
        public const int ADK_TAX_REDUCTION_DOCUMENT_CONNECTION_NUMBER = 0;
        public const int ADK_TAX_REDUCTION_PERSONAL_IDENTITY_NUMBER = 1;
        public const int ADK_TAX_REDUCTION_NAME = 2;
        public const int ADK_TAX_REDUCTION_APPLIED_AMOUNT = 3;
        public const int ADK_TAX_REDUCTION_APPLIED_DATE = 4;
        public const int ADK_TAX_REDUCTION_GRANTED_AMOUNT = 5;
        public const int ADK_TAX_REDUCTION_GRANTED_DATE = 6;
        public const int ADK_TAX_REDUCTION_CUSTOMER_PAYMENT_DATE = 7;
        public const int ADK_TAX_REDUCTION_STATUS = 8;
        public const int ADK_TAX_REDUCTION_TIMESTAMP = 9;
        public const int ADK_TAX_REDUCTION_DOCTYPE = 10;
        public const int ADK_TAX_REDUCTION_LAST = 10;

        /// <summary>
        /// The agreement head reuses many OOI head names at lower ids, because it lacks the
        /// connection numbers, print flags and order-only fields. For example CUSTOMER_NUMBER is 5
        /// here and 14 there, TOTAL_AMOUNT 47 against 61, TIMESTAMP 112 against 137.
        /// </summary>
        public const int ADK_AGREEMENT_HEAD_FIRST = 0;
        public const int ADK_AGREEMENT_HEAD_DOCUMENT_NUMBER = 0;
        public const int ADK_AGREEMENT_HEAD_DOCUMENT_NOT_DONE = 1;
        public const int ADK_AGREEMENT_HEAD_DOCUMENT_CANCELLED = 2;
        public const int ADK_AGREEMENT_HEAD_DOCUMENT_DATE1 = 3;
        public const int ADK_AGREEMENT_HEAD_CUSTOMER_ORDER_NUMBER = 4;
        public const int ADK_AGREEMENT_HEAD_CUSTOMER_NUMBER = 5;
        public const int ADK_AGREEMENT_HEAD_CUSTOMER_NAME = 6;
        /// <summary>
        /// Postal and delivery address fields keep the offset of 6 also used by the OOI head:
        /// CUSTOMER_NAME 6 gives DELIVERY_NAME 12, and COUNTRY 11 gives DELIVERY_COUNTRY 17.
        /// </summary>
        public const int ADK_AGREEMENT_HEAD_MAILING_ADDRESS1 = 7;
        public const int ADK_AGREEMENT_HEAD_MAILING_ADDRESS2 = 8;
        public const int ADK_AGREEMENT_HEAD_ZIPCODE = 9;
        public const int ADK_AGREEMENT_HEAD_CITY = 10;
        public const int ADK_AGREEMENT_HEAD_COUNTRY = 11;
        public const int ADK_AGREEMENT_HEAD_DELIVERY_NAME = 12;
        public const int ADK_AGREEMENT_HEAD_DELIVERY_MAILING_ADDRESS1 = 13;
        public const int ADK_AGREEMENT_HEAD_DELIVERY_MAILING_ADDRESS2 = 14;
        public const int ADK_AGREEMENT_HEAD_DELIVERY_ZIPCODE = 15;
        public const int ADK_AGREEMENT_HEAD_DELIVERY_CITY = 16;
        public const int ADK_AGREEMENT_HEAD_DELIVERY_COUNTRY = 17;
        public const int ADK_AGREEMENT_HEAD_CUSTOMER_REFERENCE_NAME = 18;
        public const int ADK_AGREEMENT_HEAD_OUR_REFERENCE_NAME = 19;
        public const int ADK_AGREEMENT_HEAD_DISTRICT_CODE = 20;
        public const int ADK_AGREEMENT_HEAD_SELLER_CODE = 21;
        public const int ADK_AGREEMENT_HEAD_CURRENCY_CODE = 22;
        public const int ADK_AGREEMENT_HEAD_LANGUAGE_CODE = 23;
        public const int ADK_AGREEMENT_HEAD_REMINDER = 24;
        public const int ADK_AGREEMENT_HEAD_DEMAND_FEE = 25;
        public const int ADK_AGREEMENT_HEAD_INVOICE_INTEREST = 26;
        public const int ADK_AGREEMENT_HEAD_EXPORT = 27;
        public const int ADK_AGREEMENT_HEAD_INCLUDING_VAT = 28;
        public const int ADK_AGREEMENT_HEAD_LIST_OF_PRICE_CODE = 29;
        public const int ADK_AGREEMENT_HEAD_INVOICE_DISCOUNT = 30;
        public const int ADK_AGREEMENT_HEAD_CODE_OF_DISCOUNT = 31;
        public const int ADK_AGREEMENT_HEAD_CODE_OF_TERMS_OF_PAYMENT = 32;
        public const int ADK_AGREEMENT_HEAD_CODE_OF_TERMS_OF_DELIVERY = 33;
        public const int ADK_AGREEMENT_HEAD_CODE_OF_WAY_OF_DELIVERY = 34;
        public const int ADK_AGREEMENT_HEAD_TEXT1 = 35;
        public const int ADK_AGREEMENT_HEAD_TEXT2 = 36;
        public const int ADK_AGREEMENT_HEAD_TEXT3 = 37;
        /// <summary>
        /// The VAT arithmetic for n from 1 to 4: SET_OF_VAT is 37+n, BASIS_OF_VAT is 51+n (with
        /// BASIS_OF_VAT0 at 51), AMOUNT_OF_VAT is 55+n and VATn_ACCOUNT is 64+n. VAT2 gives 39, 53,
        /// 57 and 66.
        /// </summary>
        public const int ADK_AGREEMENT_HEAD_SET_OF_VAT1 = 38;
        public const int ADK_AGREEMENT_HEAD_SET_OF_VAT2 = 39;
        public const int ADK_AGREEMENT_HEAD_SET_OF_VAT3 = 40;
        public const int ADK_AGREEMENT_HEAD_SET_OF_VAT4 = 41;
        public const int ADK_AGREEMENT_HEAD_CARGO_AMOUNT = 42;
        public const int ADK_AGREEMENT_HEAD_CARGO_VAT_CODE = 43;
        public const int ADK_AGREEMENT_HEAD_DISPATCH_FEE = 44;
        public const int ADK_AGREEMENT_HEAD_VAT_CODE_DISPATCH_FEE = 45;
        public const int ADK_AGREEMENT_HEAD_ROUND_OFF = 46;
        public const int ADK_AGREEMENT_HEAD_TOTAL_AMOUNT = 47;
        public const int ADK_AGREEMENT_HEAD_BALANCE = 48;
        public const int ADK_AGREEMENT_HEAD_PROJECT_CODE = 49;
        public const int ADK_AGREEMENT_HEAD_PROFIT_CENTRE = 50;
        public const int ADK_AGREEMENT_HEAD_BASIS_OF_VAT0 = 51;
        public const int ADK_AGREEMENT_HEAD_BASIS_OF_VAT1 = 52;
        public const int ADK_AGREEMENT_HEAD_BASIS_OF_VAT2 = 53;
        public const int ADK_AGREEMENT_HEAD_BASIS_OF_VAT3 = 54;
        public const int ADK_AGREEMENT_HEAD_BASIS_OF_VAT4 = 55;
        public const int ADK_AGREEMENT_HEAD_AMOUNT_OF_VAT1 = 56;
        public const int ADK_AGREEMENT_HEAD_AMOUNT_OF_VAT2 = 57;
        public const int ADK_AGREEMENT_HEAD_AMOUNT_OF_VAT3 = 58;
        public const int ADK_AGREEMENT_HEAD_AMOUNT_OF_VAT4 = 59;
        public const int ADK_AGREEMENT_HEAD_PENALTY_INTEREST_RATE = 60;
        public const int ADK_AGREEMENT_HEAD_CUSTOMER_DEMAND_ACCOUNT = 61;
        public const int ADK_AGREEMENT_HEAD_CARGO_ACCOUNT = 62;
        public const int ADK_AGREEMENT_HEAD_DISPATCH_FEE_ACCOUNT = 63;
        public const int ADK_AGREEMENT_HEAD_BALANCE2 = 64;
        public const int ADK_AGREEMENT_HEAD_VAT1_ACCOUNT = 65;
        public const int ADK_AGREEMENT_HEAD_VAT2_ACCOUNT = 66;
        public const int ADK_AGREEMENT_HEAD_VAT3_ACCOUNT = 67;
        public const int ADK_AGREEMENT_HEAD_VAT4_ACCOUNT = 68;
        public const int ADK_AGREEMENT_HEAD_ROUND_OFF_ACCOUNT = 69;
        public const int ADK_AGREEMENT_HEAD_DISCOUNT_ACCOUNT = 70;
        public const int ADK_AGREEMENT_HEAD_CUSTOMER_INVOICE_VAT_NUMBER = 71;
        public const int ADK_AGREEMENT_HEAD_EU_ACCOUNT_FOR_QUARTERLY = 72;
        public const int ADK_AGREEMENT_HEAD_EU_THIRD_PART_TRADE = 73;
        public const int ADK_AGREEMENT_HEAD_SAVE_TEXT = 74;
        public const int ADK_AGREEMENT_HEAD_GROSS = 75;
        public const int ADK_AGREEMENT_HEAD_NET = 76;
        public const int ADK_AGREEMENT_HEAD_EXCLUDING_OF_VAT = 77;
        public const int ADK_AGREEMENT_HEAD_VAT_AMOUNT = 78;
        public const int ADK_AGREEMENT_HEAD_CONTRIBUTION_MARGIN = 79;
        public const int ADK_AGREEMENT_HEAD_VALUE = 80;
        public const int ADK_AGREEMENT_HEAD_TYPE_IN_TEXT = 81;
        /// <summary>
        /// ROWS 82 and NROWS 83 keep the one-apart rule. A further 38 fields follow, up to
        /// VAT_COUNTRY 121.
        /// </summary>
        public const int ADK_AGREEMENT_HEAD_ROWS = 82;
        public const int ADK_AGREEMENT_HEAD_NROWS = 83;
        public const int ADK_AGREEMENT_HEAD_LOCAL_REMARK = 84;
        public const int ADK_AGREEMENT_HEAD_EANLOC = 85;
        public const int ADK_AGREEMENT_HEAD_DELIVERY_EANLOC = 86;
        public const int ADK_AGREEMENT_HEAD_DISPATCHER = 87;
        public const int ADK_AGREEMENT_HEAD_CODE_OF_COUNTRY = 88;
        public const int ADK_AGREEMENT_HEAD_DELIVERY_CODE_OF_COUNTRY = 89;
        public const int ADK_AGREEMENT_HEAD_BUILDSERVICE = 90;
        public const int ADK_AGREEMENT_HEAD_TOT_SHIPWT = 91;
        /// <summary>
        /// The agreement-only schedule fields run from AGREEMENT_TYPE 92 to ACTIVE_YEAR 109. They
        /// have no counterparts in the OOI head. The error codes 555 to 578 carry AGREEMENT names.
        /// </summary>
        public const int ADK_AGREEMENT_HEAD_AGREEMENT_TYPE = 92;
        public const int ADK_AGREEMENT_HEAD_COMPLETED = 93;
        public const int ADK_AGREEMENT_HEAD_DATE_START = 94;
        public const int ADK_AGREEMENT_HEAD_DATE_END = 95;
        public const int ADK_AGREEMENT_HEAD_FIRST_MONTH = 96;
        public const int ADK_AGREEMENT_HEAD_INTERVAL = 97;
        public const int ADK_AGREEMENT_HEAD_DAY = 98;
        public const int ADK_AGREEMENT_HEAD_UPDATE_PRICE = 99;
        public const int ADK_AGREEMENT_HEAD_UPDATE_ADRESS = 100;
        public const int ADK_AGREEMENT_HEAD_PERIOD = 101;
        public const int ADK_AGREEMENT_HEAD_AVERAGE_UNIT_PRICE_DONT_UPDATE = 102;
        public const int ADK_AGREEMENT_HEAD_NEXT_INVOICE = 103;
        public const int ADK_AGREEMENT_HEAD_PERIOD_START = 104;
        public const int ADK_AGREEMENT_HEAD_PERIOD_END = 105;
        public const int ADK_AGREEMENT_HEAD_PRICE_CHANGE = 106;
        public const int ADK_AGREEMENT_HEAD_AGREEMENT_INTERVAL = 107;
        public const int ADK_AGREEMENT_HEAD_NEXT_PERIOD_INTERVAL = 108;
        public const int ADK_AGREEMENT_HEAD_ACTIVE_YEAR = 109;
        public const int ADK_AGREEMENT_HEAD_CURRENCY_RATE = 110;
        public const int ADK_AGREEMENT_HEAD_CURRENCY_UNIT = 111;
        public const int ADK_AGREEMENT_HEAD_TIMESTAMP = 112;
        public const int ADK_AGREEMENT_HEAD_TAX_REDUCTION_INCLUDED = 113;
        public const int ADK_AGREEMENT_HEAD_TAX_REDUCTION_TAX_BASIS = 114;
        public const int ADK_AGREEMENT_HEAD_TAX_REDUCTION_NUMBER_OF_PERSONS = 115;
        public const int ADK_AGREEMENT_HEAD_TAX_REDUCTION_BUILDING_WORK = 116;
        public const int ADK_AGREEMENT_HEAD_TAX_REDUCTION_HOUSING_COOPERATIVE_IDENTITY_NUMBER = 117;
        public const int ADK_AGREEMENT_HEAD_TAX_REDUCTION_DESCRIPTION_OF_PROPERTY = 118;
        public const int ADK_AGREEMENT_HEAD_ELECTRONIC_REFERENCE = 119;
        public const int ADK_AGREEMENT_HEAD_OSS = 120;
        public const int ADK_AGREEMENT_HEAD_VAT_COUNTRY = 121;
        public const int ADK_AGREEMENT_HEAD_LAST = 121;

        /// <summary>
        /// The verification series set keys on VER_SERIE 0, followed by NAME, ACTIVE and USERS
        /// before TIMESTAMP 4. ADKE_VERIFICATION_VER_SERIE_NOT_ACTIVE (458) shares a name part with
        /// ACTIVE.
        /// </summary>
        public const int ADK_VERIFICATION_SERIES_FIRST = 0;
        public const int ADK_VERIFICATION_SERIES_VER_SERIE = 0;
        public const int ADK_VERIFICATION_SERIES_NAME = 1;
        public const int ADK_VERIFICATION_SERIES_ACTIVE = 2;
        public const int ADK_VERIFICATION_SERIES_USERS = 3;
        public const int ADK_VERIFICATION_SERIES_TIMESTAMP = 4;
        public const int ADK_VERIFICATION_SERIES_LAST = 4;

        /// <summary>
        /// The bookkeeping history set has separate DATE (1) and TIME (2) fields, then SIGN, TEXT
        /// and PRINTED before TIMESTAMP 6.
        /// </summary>
        public const int ADK_BOOKKEEPINGHIST_FIRST = 0;
        public const int ADK_BOOKKEEPINGHIST_NR = 0;
        public const int ADK_BOOKKEEPINGHIST_DATE = 1;
        public const int ADK_BOOKKEEPINGHIST_TIME = 2;
        public const int ADK_BOOKKEEPINGHIST_SIGN = 3;
        public const int ADK_BOOKKEEPINGHIST_TEXT = 4;
        public const int ADK_BOOKKEEPINGHIST_PRINTED = 5;
        public const int ADK_BOOKKEEPINGHIST_TIMESTAMP = 6;
        public const int ADK_BOOKKEEPINGHIST_LAST = 6;

        /// <summary>
        /// The periodic adjustment set carries several amount fields: REMAINING_AMOUNT 4,
        /// TOTAL_AMOUNT 8, DONE_AMOUNT 9 and AMOUNT_TO_DO 10. Its CONNECTED_ fields are split at 17
        /// and 18 and again at 21 and 22, with SHOW_DONE and NAME between.
        /// </summary>
        public const int ADK_PERIODIC_ADJUSTMENT_FIRST = 0;
        public const int ADK_PERIODIC_ADJUSTMENT_ID = 0;
        public const int ADK_PERIODIC_ADJUSTMENT_TEXT = 1;
        public const int ADK_PERIODIC_ADJUSTMENT_ACCOUNT = 2;
        public const int ADK_PERIODIC_ADJUSTMENT_DATE = 3;
        public const int ADK_PERIODIC_ADJUSTMENT_REMAINING_AMOUNT = 4;
        public const int ADK_PERIODIC_ADJUSTMENT_NUMBER_DONE = 5;
        public const int ADK_PERIODIC_ADJUSTMENT_START_DATE = 6;
        public const int ADK_PERIODIC_ADJUSTMENT_END_DATE = 7;
        public const int ADK_PERIODIC_ADJUSTMENT_TOTAL_AMOUNT = 8;
        public const int ADK_PERIODIC_ADJUSTMENT_DONE_AMOUNT = 9;
        public const int ADK_PERIODIC_ADJUSTMENT_AMOUNT_TO_DO = 10;
        public const int ADK_PERIODIC_ADJUSTMENT_CONTRA_ACCOUNT = 11;
        public const int ADK_PERIODIC_ADJUSTMENT_NUMBER_OF_MONTHS = 12;
        public const int ADK_PERIODIC_ADJUSTMENT_PROJECT = 13;
        public const int ADK_PERIODIC_ADJUSTMENT_PROFIT_CENTRE = 14;
        public const int ADK_PERIODIC_ADJUSTMENT_VER_SERIE = 15;
        public const int ADK_PERIODIC_ADJUSTMENT_TYPE = 16;
        public const int ADK_PERIODIC_ADJUSTMENT_CONNECTED_DOCUMENT = 17;
        public const int ADK_PERIODIC_ADJUSTMENT_CONNECTED_VER_SERIE = 18;
        public const int ADK_PERIODIC_ADJUSTMENT_SHOW_DONE = 19;
        public const int ADK_PERIODIC_ADJUSTMENT_NAME = 20;
        public const int ADK_PERIODIC_ADJUSTMENT_CONNECTED_ROW_NUMBER = 21;
        public const int ADK_PERIODIC_ADJUSTMENT_CONNECTED_BOOKINGYEAR_ID = 22;
        public const int ADK_PERIODIC_ADJUSTMENT_LAST = 22;

        /// <summary>
        /// The customer article set links ARTNR 0 with CUSTNR 1 and holds the customer's own
        /// article number in CUSTARTNR 2.
        /// </summary>
        public const int ADK_CUSTOMER_ARTICLE_FIRST = 0;
        public const int ADK_CUSTOMER_ARTICLE_ARTNR = 0;
        public const int ADK_CUSTOMER_ARTICLE_CUSTNR = 1;
        public const int ADK_CUSTOMER_ARTICLE_CUSTARTNR = 2;
        public const int ADK_CUSTOMER_ARTICLE_TIMESTAMP = 3;
        public const int ADK_CUSTOMER_ARTICLE_LAST = 3;

        /// <summary>
        /// The attachment info set keys on GUID 0. AARID, VERNR and VERSERIE (4 to 6) carry
        /// unseparated spellings of the verification fields that other sets write as AAR_ID, VER_NR
        /// and VER_SERIE.
        /// </summary>
        public const int ADK_ATTACHMENT_INFO_FIRST = 0;
        public const int ADK_ATTACHMENT_INFO_GUID = 0;
        public const int ADK_ATTACHMENT_INFO_TYP = 1;
        public const int ADK_ATTACHMENT_INFO_DOKNR = 2;
        public const int ADK_ATTACHMENT_INFO_DOKTYP = 3;
        public const int ADK_ATTACHMENT_INFO_AARID = 4;
        public const int ADK_ATTACHMENT_INFO_VERNR = 5;
        public const int ADK_ATTACHMENT_INFO_VERSERIE = 6;
        public const int ADK_ATTACHMENT_INFO_TIMESTAMP = 7;
        public const int ADK_ATTACHMENT_INFO_LAST = 7;

        /// <summary>
        /// The types set holds ID, NAME, TYPE, SUBTYPE, ACTIVE, TAXNAME and SCHAB_PROC, with no
        /// TIMESTAMP field. Article field 77 and row field 50 carry the TAX_REDUCTION_TYPES_ID
        /// name.
        /// </summary>
        public const int ADK_TAX_REDUCTION_TYPES_FIRST = 0;
        public const int ADK_TAX_REDUCTION_TYPES_ID = 0;
        public const int ADK_TAX_REDUCTION_TYPES_NAME = 1;
        public const int ADK_TAX_REDUCTION_TYPES_TYPE = 2;
        public const int ADK_TAX_REDUCTION_TYPES_SUBTYPE = 3;
        public const int ADK_TAX_REDUCTION_TYPES_ACTIVE = 4;
        public const int ADK_TAX_REDUCTION_TYPES_TAXNAME = 5;
        public const int ADK_TAX_REDUCTION_TYPES_SCHAB_PROC = 6;
        public const int ADK_TAX_REDUCTION_TYPES_LAST = 6;

        /// <summary>
        /// PRM3 has a single field, so FIRST, the field and LAST all equal 0. A loop from FIRST to
        /// LAST runs exactly once.
        /// </summary>
        public const int ADK_PRM3_FIRST = 0;
        public const int ADK_PRM3_DEFAULT_ACCOUNT_BUILDSERVICE = 0;
        public const int ADK_PRM3_LAST = 0;

        /// <summary>
        /// The template set holds ID, TYPE, NAME, DESC and ACTIVE with no TIMESTAMP. The customer
        /// TEMPLATE_ fields (138 to 148) and the error code ADKE_INVALID_PR_TEMPLATE (698) carry
        /// related names.
        /// </summary>
        public const int ADK_PR_TEMPLATE_FIRST = 0;
        public const int ADK_PR_TEMPLATE_ID = 0;
        public const int ADK_PR_TEMPLATE_TYPE = 1;
        public const int ADK_PR_TEMPLATE_NAME = 2;
        public const int ADK_PR_TEMPLATE_DESC = 3;
        public const int ADK_PR_TEMPLATE_ACTIVE = 4;
        public const int ADK_PR_TEMPLATE_LAST = 4;

        /// <summary>
        /// VAT percentage sets key on CODE_OF_COUNTRY 0, and SET_OF_VATn is simply n. That differs
        /// from the OOI head (51+n) and the agreement head (37+n).
        /// </summary>
        public const int ADK_VAT_PERCENTAGE_FIRST = 0;
        public const int ADK_VAT_PERCENTAGE_CODE_OF_COUNTRY = 0;
        public const int ADK_VAT_PERCENTAGE_SET_OF_VAT1 = 1;
        public const int ADK_VAT_PERCENTAGE_SET_OF_VAT2 = 2;
        public const int ADK_VAT_PERCENTAGE_SET_OF_VAT3 = 3;
        public const int ADK_VAT_PERCENTAGE_SET_OF_VAT4 = 4;
        public const int ADK_VAT_PERCENTAGE_LAST = 4;

        /// <summary>
        /// Article VAT links CODE_OF_ACCOUNT 0 and CODE_OF_COUNTRY 1 to CODE_OF_VAT 2, with no
        /// TIMESTAMP field.
        /// </summary>
        public const int ADK_CODE_OF_ARTICLE_VAT_FIRST = 0;
        public const int ADK_CODE_OF_ARTICLE_VAT_CODE_OF_ACCOUNT = 0;
        public const int ADK_CODE_OF_ARTICLE_VAT_CODE_OF_COUNTRY = 1;
        public const int ADK_CODE_OF_ARTICLE_VAT_CODE_OF_VAT = 2;
        public const int ADK_CODE_OF_ARTICLE_VAT_LAST = 2;

        /// <summary>
        /// The attachment set keys on DOCUMENT_NUMBER, DOCUMENT_TYPE and ROW_NUMBER, with PATH at
        /// 3. In the verification attachment set PATH is 4, because it has one more key field.
        /// </summary>
        public const int ADK_ATTACHMENT_FIRST = 0;
        public const int ADK_ATTACHMENT_DOCUMENT_NUMBER = 0;
        public const int ADK_ATTACHMENT_DOCUMENT_TYPE = 1;
        public const int ADK_ATTACHMENT_ROW_NUMBER = 2;
        public const int ADK_ATTACHMENT_PATH = 3;
        public const int ADK_ATTACHMENT_TIMESTAMP = 4;
        public const int ADK_ATTACHMENT_LAST = 4;

        /// <summary>
        /// The verification attachment key is AAR_ID, VER_NR, VER_SERIE and ROW_NUMBER, followed by
        /// PATH 4 and TIMESTAMP 5.
        /// </summary>
        public const int ADK_VERIFICATION_ATTACHMENT_FIRST = 0;
        public const int ADK_VERIFICATION_ATTACHMENT_AAR_ID = 0;
        public const int ADK_VERIFICATION_ATTACHMENT_VER_NR = 1;
        public const int ADK_VERIFICATION_ATTACHMENT_VER_SERIE = 2;
        public const int ADK_VERIFICATION_ATTACHMENT_ROW_NUMBER = 3;
        public const int ADK_VERIFICATION_ATTACHMENT_PATH = 4;
        public const int ADK_VERIFICATION_ATTACHMENT_TIMESTAMP = 5;
        public const int ADK_VERIFICATION_ATTACHMENT_LAST = 5;

        /// <summary>
        /// The FW codes are a family apart from the ADKE/ADKW codes. FW_OK is 0, like ADKE_OK, and
        /// each FWE_n is 1000+n, so FWE_7 is 1007. All FWE values lie above ADKE_LAST_ERROR_CODE
        /// (711), so a test such as code &gt; ADKE_LAST_ERROR_CODE is true for every FWE value.
        /// </summary>
        public const int FW_OK = 0;
        public const int FWE_1 = 1001;
        public const int FWE_2 = 1002;
        public const int FWE_3 = 1003;
        public const int FWE_4 = 1004;
        public const int FWE_5 = 1005;
        public const int FWE_6 = 1006;
        public const int FWE_7 = 1007;
        public const int FWE_8 = 1008;
        public const int FWE_9 = 1009;
        public const int FWE_10 = 1010;
        public const int FWE_11 = 1011;
        public const int FWE_12 = 1012;
        public const int FWE_13 = 1013;
        public const int FWE_14 = 1014;
        public const int FWE_15 = 1015;
        public const int FWE_16 = 1016;
        public const int FWE_17 = 1017;
        public const int FWE_18 = 1018;
        public const int FWE_19 = 1019;
        public const int FWE_20 = 1020;
        public const int FWE_21 = 1021;
        public const int FWE_22 = 1022;

        /// <summary>
        /// Register ids run 0 to 21 with no gaps, on a numbering separate from the ADK_DB table
        /// ids. Only 0 (customer) coincides by name. REG_ID_ARTICLE is 6, but table id 6 is
        /// INVOICE_HEAD. Both are int, so passing one where the other is expected compiles without
        /// complaint.
        /// </summary>
        public const int REG_ID_CUSTOMER = 0;
        public const int REG_ID_SUPPLIER = 1;
        public const int REG_ID_OFFER = 2;
        public const int REG_ID_ORDER = 3;
        public const int REG_ID_INVOICE = 4;
        public const int REG_ID_SUPPLIER_INVOICE = 5;
        public const int REG_ID_ARTICLE = 6;
        public const int REG_ID_PROJEKT = 7;
        public const int REG_ID_ACCOUNT = 8;
        public const int REG_ID_DISCOUNT_AGREEMENT = 9;
        public const int REG_ID_INVENTORY_ARTICLE = 10;
        public const int REG_ID_MANUAL_DELIVERY_IN = 11;
        public const int REG_ID_MANUAL_DELIVERY_OUT = 12;
        public const int REG_ID_BOOKING = 13;
        public const int REG_ID_PRICE = 14;
        public const int REG_ID_MEMBER = 15;
        public const int REG_ID_DELIVERY_NOTE = 16;
        public const int REG_ID_CUSTOMERPAYMENT = 17;
        public const int REG_ID_SUPPLIERPAYMENT = 18;
        public const int REG_ID_VERIFICATION = 19;
        public const int REG_ID_CONTACT = 20;
        public const int REG_ID_AGREEMENT = 21;

        /// <summary>
        /// ADKE_OK is 0. Error and warning values form one numbering from 1 to 711, set apart only
        /// by the ADKE_ and ADKW_ name prefixes. Values increase through the file apart from the
        /// repeated 411 later on.
        /// </summary>
        public const int ADKE_OK = 0;
        public const int ADKE_INTERNAL = 1;
        public const int ADKE_CUST_DISCOUNT_EXIST = 2;
        public const int ADKE_EXPORT_INVOICE = 3;
        public const int ADKE_OOF_EDIT_DENIED = 4;
        public const int ADKE_NOT_PRINTED_IF_NOT_READY = 5;
        public const int ADKE_NO_CHANGE_ON_EXPORT = 6;
        public const int ADKE_NO_ARTNR_ON_TEXT_ROW = 7;
        public const int ADKE_NO_ARTNR_CHANGE_ON_PACKET = 8;
        public const int ADKE_EDIT_DENIED_OBLITERATED = 9;
        public const int ADKE_OFFER_EDIT_DENIED_CREATED = 10;
        public const int ADKE_ORDER_EDIT_DENIED_CREATED = 11;
        public const int ADKE_EDIT_DENIED_PRINTED = 12;
        public const int ADKE_ORDER_EDIT_DENIED_DELIVERED = 13;
        public const int ADKE_ORDER_EDIT_DENIED_NEW_ORDER_CREATED = 14;
        public const int ADKE_ORDER_EDIT_DENIED_NO_GROUP_INVOICE = 15;
        public const int ADKE_ORDER_EDIT_DENIED_ALREADY_REST = 16;
        public const int ADKE_ORDER_EDIT_DENIED_PACKET_NO_REST = 17;
        public const int ADKE_OOF_EDIT_DENIED_SUBSUM = 18;
        public const int ADKE_OOF_EDIT_DENIED_ALREADY_IN_LEDGER = 19;
        public const int ADKE_COULD_NOT_FIND_ARTICLE = 20;
        public const int ADKE_COULD_NOT_FIND_CUSTOMER = 21;
        public const int ADKE_DENIED_PROFIT_CENTRE_ON_ACCOUNT = 22;
        public const int ADKE_INVOICE_EDIT_DENIED_JOURNAL = 23;
        public const int ADKE_INVOICE_EDIT_DENIED_BOOKKEEPING = 24;
        public const int ADKE_INVOICE_EDIT_DENIED_ALREADY_IN_LEDGER = 25;
        public const int ADKE_INVOICE_EDIT_DENIED_OTHER_INVOICE = 26;
        public const int ADKE_INVOICE_EDIT_DENIED_INTREST_LINE = 27;
        public const int ADKE_INVOICE_EDIT_DENIED_CUSTOMER_NR = 28;
        public const int ADKE_INVOICE_EDIT_DENIED_ORDERINFO = 29;
        public const int ADKE_INVOICE_EDIT_DENIED_AGREEMENT_PERIOD = 30;
        public const int ADKE_INVOICE_EDIT_DENIED_MANUAL = 31;
        public const int ADKE_ARTICLE_DENIED_KLKPRICE_MANUAL = 32;
        public const int ADKE_ARTICLE_DENIED_PARCELART_STOCK = 33;
        public const int ADKE_INVALID_STRING = 34;
        public const int ADKE_INVALID_PRISL = 35;
        public const int ADKE_ORDER_EDIT_DENIED_OFFER_CANT_BE_LOCKED = 36;
        public const int ADKE_CUSTOMER_INVALID_KUNDKAT = 37;
        public const int ADKE_CUSTOMER_INVALID_DISTRIKT = 38;
        public const int ADKE_CUSTOMER_INVALID_SELLER = 39;
        public const int ADKE_INVALID_DELIVERY_TERMS = 40;
        public const int ADKE_INVALID_PAYMENT_TERMS = 41;
        public const int ADKE_INVALID_DELIVERY_WAY = 42;
        public const int ADKE_INVALID_CURRENCY_CODE = 43;
        public const int ADKE_INVALID_LAUNGUAGE_CODE = 44;
        public const int ADKE_ARTICLE_INVALID_ARTGRP = 45;
        public const int ADKE_ARTICLE_INVALID_KONTKOD = 46;
        public const int ADKE_ARTICLE_INVALID_UNITCODE = 47;
        public const int ADKE_ARTICLE_INVALID_SUPPLIER = 48;
        public const int ADKE_OOF_INVALID_CUSTOMER = 49;
        public const int ADKE_OOF_INVALID_ARTICLE = 50;
        public const int ADKE_CUSTOMER_INVALID_CUSTOMERNR = 51;
        /// <summary>
        /// The DBTABLE codes name tables but have no arithmetic link to the table ids.
        /// ADKE_DBTABLE_CUSTOMER is 52 while ADK_DB_CUSTOMER is 0, and
        /// ADKE_DBTABLE_TAX_REDUCTION_OFFER is 711 while ADK_DB_TAX_REDUCTION_OFFER is 90. Each
        /// must be looked up by name.
        /// </summary>
        public const int ADKE_DBTABLE_CUSTOMER = 52;
        public const int ADKE_DBTABLE_ARTICLE = 53;
        public const int ADKE_DBTABLE_OOF = 54;
        public const int ADKE_DBTABLE_ARTRAD = 55;
        public const int ADKE_DBTABLE_KUNDKAT = 56;
        public const int ADKE_DBTABLE_DISTRICT = 57;
        public const int ADKE_DBTABLE_SELLER = 58;
        public const int ADKE_DBTABLE_DEL_TERMS = 59;
        public const int ADKE_DBTABLE_PAYMENT_TERMS = 60;
        public const int ADKE_DBTABLE_CURRENCY_CODE = 61;
        public const int ADKE_DBTABLE_LANGUAGE_CODE = 62;
        public const int ADKE_DBTABLE_PRICELIST = 63;
        public const int ADKE_DBTABLE_ARTGROUP = 64;
        public const int ADKE_DBTABLE_ARTKNT_KONTKOD = 65;
        public const int ADKE_DBTABLE_UNIT_CODE = 66;
        public const int ADKE_DBTABLE_SUPPLIER = 67;
        public const int ADKE_DBTABLE_PRICEL = 68;
        public const int ADKE_DBTABLE_LEVFKT = 69;
        public const int ADKE_DBTABLE_ACCOUNT = 70;
        public const int ADKE_DBTABLE_PROJECT = 71;
        public const int ADKE_DBTABLE_DEL_WAY = 72;
        public const int ADKE_DBTABLE_DISCOUNT_AGREEMENT = 73;
        public const int ADKE_DBTABLE_RESULT_UNIT = 74;
        /// <summary>
        /// Three codes name database checks: for the program (75), for a newer database (76) and
        /// for an older one (77). The later ADKE_UPGRADE_NEEDED (673), ADKE_APP_OLD (132) and
        /// ADKE_APP_NEW (133) carry related names.
        /// </summary>
        public const int ADKE_INVALID_DB_PROG = 75;
        public const int ADKE_INVALID_DB_NEWER = 76;
        public const int ADKE_INVALID_DB_OLDER = 77;
        /// <summary>
        /// ADKE_BOF and ADKE_EOF (78, 79) come just before the operation codes starting at 80, and
        /// are separate values from ADKE_FIRST and ADKE_LAST.
        /// </summary>
        public const int ADKE_BOF = 78;
        public const int ADKE_EOF = 79;
        public const int ADKE_NO_DB_OPEN = 80;
        /// <summary>
        /// From 81 to 101 each code is named after an operation: ADD, FIND, FIRST, NEXT, UPDATE,
        /// six SET_ and eight GET_ variants, OPEN and DELETE_STRUCT. ADKE_FIRST (83) and ADKE_LAST
        /// (205) are two of these, not range bounds like the field sets' FIRST/LAST. The bound of
        /// the whole list is ADKE_LAST_ERROR_CODE.
        /// </summary>
        public const int ADKE_ADD = 81;
        public const int ADKE_FIND = 82;
        public const int ADKE_FIRST = 83;
        public const int ADKE_NEXT = 84;
        public const int ADKE_UPDATE = 85;
        public const int ADKE_SET_LONG = 86;
        public const int ADKE_SET_BOOL = 87;
        public const int ADKE_SET_DOUBLE = 88;
        public const int ADKE_SET_STRING = 89;
        public const int ADKE_SET_DATA = 90;
        public const int ADKE_SET_DATE = 91;
        public const int ADKE_GET_STRING = 92;
        public const int ADKE_GET_LONG = 93;
        public const int ADKE_GET_BOOL = 94;
        public const int ADKE_GET_DOUBLE = 95;
        public const int ADKE_GET_DATE = 96;
        public const int ADKE_GET_TYPE = 97;
        public const int ADKE_GET_DATA = 98;
        public const int ADKE_GET_DATA_ROW = 99;
        public const int ADKE_OPEN = 100;
        public const int ADKE_DELETE_STRUCT = 101;
        public const int ADKE_UNKNON_DB_FIELD = 102;
        public const int ADKE_INVALID_DATA_TYPE = 103;
        public const int ADKE_NOT_VALID_SORTORDER = 104;
        public const int ADKE_NO_PRICELIST = 105;
        public const int ADKE_COULD_NOT_FIND_SUPPLIER = 106;
        public const int ADKE_INVALID_DB = 107;
        public const int ADKE_INVALID_CONTROLNR = 108;
        public const int ADKE_EDIT_DENIED_FIELD = 109;
        public const int ADKE_INVALID_INVOICE_TYPE = 110;
        public const int ADKE_INVALID_INDEX = 111;
        public const int ADKE_NO_KEY = 112;
        public const int ADKE_LONG_TO_DATE = 113;
        public const int ADKE_TO_SHORT_STRING = 114;
        public const int ADKE_NOT_FOUND = 115;
        public const int ADKE_INVALID_PATH_COMPANY = 116;
        public const int ADKE_SET_SORT_ORDER = 117;
        public const int ADKE_NO_ACTIVE_PRICE_LIST = 118;
        public const int ADKE_RECIEVER_NUMBER_USED = 119;
        public const int ADKE_INVALID_CODE_OF_FEE = 120;
        public const int ADKE_DENIED_DELETE_CODE_SWE = 121;
        public const int ADKE_DENIED_DELETE_CODE_DOMESTIC = 122;
        public const int ADKE_DENIED_DELETE_CODE_USED = 123;
        public const int ADKE_IN_DISCOUNT_AGREEMENT = 124;
        public const int ADKE_DENIED_DELETE_RES_CODE_USED = 125;
        public const int ADKE_DENIED_DELETE_RES_CODE_ING = 126;
        public const int ADKE_DENIED_DELETE_RES_CODE_BUDGET = 127;
        public const int ADKE_INVALID_NET_LICENCE = 128;
        public const int ADKE_INVALID_TIME = 129;
        public const int ADKE_INVALID_SERIAL = 130;
        public const int ADKE_INVALID_ADM_PATH_INI = 131;
        public const int ADKE_APP_OLD = 132;
        public const int ADKE_APP_NEW = 133;
        public const int ADKE_CANT_OPEN_FILE = 134;
        public const int ADKE_TOO_MANY_LICENCE = 135;
        public const int ADKE_UTDATE_ARTICLE_NUMBER_DENIED = 136;
        public const int ADKE_INVALID_ADM_PATH = 137;
        public const int ADKE_DATE_TO_LONG = 138;
        public const int ADKE_NO_NAME = 139;
        public const int ADKE_EDIT_DENIED_PAYMENT_JOURNAL = 140;
        public const int ADKE_EDIT_DENIED_INVOICE_PAYED = 141;
        public const int ADKE_EDIT_DENIED_PAYMENTS_ON_INVOICE = 142;
        public const int ADKE_EDIT_DENIED_ROWS_TO_SUPPLIER = 143;
        public const int ADKE_DENIED_BAD_ROW_TYPE = 144;
        public const int ADKE_DENIED_INVOICE_ROW = 145;
        public const int ADKE_DENIED_BST_OTHER_SUPPLIER = 146;
        public const int ADKE_DENIED_COLLECTION_INVOICE = 147;
        public const int ADKE_INVLAID_ACCOUNT = 148;
        public const int ADKE_INVLAID_PROJECT = 149;
        public const int ADKE_INVLAID_RESULT_UNIT = 150;
        public const int ADKE_NO_ARTICLE_TO_DELIVER = 151;
        public const int ADKE_INVALID_DISCOUNT_AGGREMENT = 152;
        public const int ADKE_INVALID_ROW_CONNECTION = 153;
        public const int ADKE_DELETE = 154;
        public const int ADKE_DELETE_DENIED_CONNECTION = 155;
        public const int ADKE_DELETE_DENIED_DEBT = 156;
        public const int ADKE_DELETE_DENIED_STOCK = 157;
        public const int ADKE_DELETE_DENIED_RESERVATION = 158;
        public const int ADKE_DELETE_DENIED_ORDER = 159;
        public const int ADKE_DELETE_DENIED_PARCEL = 160;
        public const int ADKE_DELETE_DENIED_INVALID_TYPE = 161;
        public const int ADKE_DELETE_DENIED_INVOICE_ROWS = 162;
        public const int ADKE_DELETE_DENIED_ONLY_PLANED_DIRECT = 163;
        public const int ADKE_DELETE_DENIED = 164;
        public const int ADKE_DELETE_ROW = 165;
        public const int ADKE_INVALID_BST = 166;
        public const int ADKE_END_BEFORE_START = 167;
        public const int ADKE_END_AND_START = 168;
        public const int ADKE_INVALID_FLJ = 169;
        public const int ADKE_NOT_TYPE_AND_DOC = 170;
        public const int ADKE_INVALID_OFFER = 171;
        public const int ADKE_INVALID_ORDER = 172;
        public const int ADKE_INVALID_INVOICE = 173;
        public const int ADKE_INVALID_AGREEMENT = 174;
        public const int ADKE_INVALID_JOURNAL = 175;
        public const int ADKE_INVALID_VER = 176;
        public const int ADKE_NO_SEARCH_VALUE = 177;
        public const int ADKE_GET_LENGTH = 178;
        public const int ADKE_GET_DECIMALS = 179;
        public const int ADKE_TOO_MANY_SIGNS = 180;
        public const int ADKE_TOO_MANY_DECIMALS = 181;
        public const int ADKE_EDIT_DENIED_ON_TEXT_ROW = 182;
        public const int ADKE_CANT_FIND_ACCOUNT = 183;
        public const int ADKE_OLD_PROJECT_NUMBER = 184;
        /// <summary>
        /// These suffixes echo the ADKI edition names at the top of the file, but the values are
        /// not derived from them: ADKE_DB_NOT_ADM_2000 is 185, _1000 is 207 (later, at 2110) and
        /// _500 is 274, while the ADKI values are 1, 2 and 3.
        /// </summary>
        public const int ADKE_DB_NOT_ADM_2000 = 185;
        public const int ADKE_GET_FIELD_NAME = 186;
        public const int ADKE_NO_DB_INVOLVED = 187;
        public const int ADKE_NO_FIELD_INVOLVED = 188;
        public const int ADKE_QUARTER_DENIED_IF_NO_VAT = 189;
        public const int ADKE_DENIED_FOLJ_MAKUL = 190;
        public const int ADKE_DENIED_FOLJ_INVALID_SUPPIER = 191;
        public const int ADKE_DENIED_PROJECT_ON_ACCOUNT = 192;
        public const int ADKE_DENIED_DELETE_CURRENCY_CODE_SWE = 193;
        public const int ADKE_DENIED_DELETE_CURRENCY_CODE_DOMESTIC = 194;
        public const int ADKE_CAN_NOT_CHANGE_ARTICLE_ROW_TO_TEXT_ROW = 195;
        public const int ADKE_CAN_NOT_CHANGE_TEXT_ROW_TO_ARTICLE_ROW = 196;
        public const int ADKE_INVALID_ROW_TYPE = 197;
        public const int ADKE_CAN_NOT_CHANGE_TEXT_ROW_TO_SUB_SUM = 198;
        public const int ADKE_CAN_NOT_CHANGE_OOF_TYPE = 199;
        public const int ADKE_CAN_NOT_CHANGE_SUB_SUM_TO_TEXT_ROW = 200;
        public const int ADKE_DENIED_UPDATE_TEXT_ROW = 201;
        public const int ADKE_ARTICLE_DENIED_NEED_GROUND_PRICE = 202;
        public const int ADKE_ORDER_EDIT_DENIED_CHANGE_DATE_ON_PACKET = 203;
        /// <summary>
        /// ADKE_PREVIOUS (204) and ADKE_LAST (205) complete the navigation names begun at 83. The
        /// EX variants of all five come far later, at 380 to 384.
        /// </summary>
        public const int ADKE_PREVIOUS = 204;
        public const int ADKE_LAST = 205;
        public const int ADKE_CANT_UPDATE_ART_NR = 206;
        public const int ADKE_DB_NOT_ADM_1000 = 207;
        public const int ADKE_FIELD_NOT_IN_ADM_VER = 208;
        public const int ADKE_CURRENCY_LANGUAGE_INACTIVE = 209;
        public const int ADKE_BARCODE_INACTIVE = 210;
        public const int ADKE_INVALID_STRUCT_POINTER = 211;
        public const int ADKE_INVALID_STRUCT_POINTER_TO_ROW = 212;
        public const int ADKE_ARTICLE_INVALID_BARCODE = 213;
        public const int ADKE_KEY_TAKEN_IN_NUMBERSERIES = 214;
        public const int ADKE_INVALID_SUPPLIER_ART_NUMBER = 215;
        public const int ADKE_INVALID_POST = 216;
        public const int ADKE_ORDER_HAS_CREATED_INVOICE = 217;
        public const int ADKE_ORDER_HAS_OTHER_OFFERNR = 218;
        public const int ADKE_OFFER_HAS_OTHER_ORDERNR = 219;
        public const int ADKE_ORDER_HAS_OTHER_INVOICENR = 220;
        public const int ADKE_INVOICE_HAS_OTHER_ORDERNR = 221;
        public const int ADKE_OOF_INVALID_BARCODE = 222;
        public const int ADKE_API_APP_DIFF = 223;
        public const int ADKE_EDIT_DENIED_ALREADY_IN_LEDGER = 224;
        public const int ADKE_DELIVERY_NO_STOCK_OBJECT = 225;
        public const int ADKE_QUANTITY_0 = 226;
        public const int ADKE_NO_ARTNR = 227;
        public const int ADKE_ONLY_OBLITERATED = 228;
        public const int ADKE_DBTABLE_INVENTORY = 229;
        public const int ADKE_DBTABLE_MANUAL_DELIVERY_IN = 230;
        public const int ADKE_DBTABLE_MANUAL_DELIVERY_OUT = 231;
        public const int ADKE_DBTABLE_DISPATCHER = 232;
        public const int ADKE_DENIED_CREDIT_CREDIT_INVOICE = 233;
        public const int ADKE_DENIED_CREDIT_OBLITERATED_INVOICE = 234;
        public const int ADKE_INVALID_TYPE_TO_COPY = 235;
        public const int ADKE_INVALID_DISPATCHER = 236;
        public const int ADKE_EDIT_DENIED_ON_THIS_INVOICE = 237;

        /// <summary>
        /// A first run of 23 warning codes takes 238 to 260. Warnings later appear one at a time
        /// inside the error run (for example 289, 326, 433, 479, 689), so a warning cannot be
        /// recognised by its value range, only by its name.
        /// </summary>
        public const int ADKW_CREDIT_LIMIT = 238;
        public const int ADKW_RECIEVER_NUMBER_UNIQUE = 239;
        public const int ADKW_ONLY_NUMBERS_IN_SWIFT_ADDRES = 240;
        public const int ADKW_CHANGE_CURRENCY_CODE = 241;
        public const int ADKW_OCR_FOREIGN = 242;
        public const int ADKW_OCR_SUPPLIER = 243;
        public const int ADKW_OCR_ZIPCODE = 244;
        public const int ADKW_DENIED_FOLJESEDEL = 245;
        public const int ADKW_ARTICLE_STOCK_TRANSACTION = 246;
        public const int ADKW_ORDER_SUM = 247;
        public const int ADKW_VER_ON_PROJECT = 248;
        public const int ADKW_NOT_OCR_BUT_ZIP = 249;
        public const int ADKW_OCR_BUT_NOT_ZIP = 250;
        public const int ADKW_COULD_NOT_FIND_ARTICLE_PRICE = 251;
        public const int ADKW_CHANGED_STOCK = 252;
        public const int ADKW_CANT_FIND_TEMPLATE = 253;
        public const int ADKW_INVALID_FIND_TEMPLATE = 254;
        public const int ADKW_UPDATING_TEXTROW = 255;
        public const int ADKW_ACCOUNT_NOT_ACTIVE = 256;
        public const int ADKW_CALCPRICE_MISSING = 257;
        public const int ADKW_DELIVERY_IN_NO_PRICE = 258;
        public const int ADKW_ROWS_NOT_UPDATED = 259;
        public const int ADKW_SWIFT_AND_BG_NECESSARY = 260;

        /// <summary>
        /// Error numbering resumes at 261 directly after the last warning of the run above,
        /// ADKW_SWIFT_AND_BG_NECESSARY 260. An error with the same suffix,
        /// ADKE_SWIFT_AND_BG_NECESSARY, comes later at 325, so stripping the prefix does not give
        /// unique keys.
        /// </summary>
        public const int ADKE_CAN_NOT_CONNECT_CREDIT = 261;
        public const int ADKE_ORDER_DOESNT_EXIST = 262;
        public const int ADKE_ORDER_MAKUL = 263;
        public const int ADKE_OFFER_DOESNT_EXIST = 264;
        public const int ADKE_OFFER_MAKUL = 265;
        public const int ADKE_OOI_CONNECT_NROWS_NOT_ZERO = 266;
        public const int ADKE_CONNECTION_NUMBER1 = 267;
        public const int ADKE_CANT_ERASE_BG_SWIFT = 268;
        public const int ADKE_ONLY_FOR_EUR_SEK = 269;
        public const int ADKE_BG_CODE_OF_FEE_FOR_PAYMENT_ABROAD = 270;
        public const int ADKE_BG_CODE_OF_FEE_MUST_BE_RECIP_PAYS_FOREIGN = 271;
        public const int ADKE_BG_CODE_OF_FEE_NOT_SUPPORTED_BY_BANK = 272;
        public const int ADKE_NO_CHANGE_CLOSED_PROJECT1 = 273;
        public const int ADKE_DB_NOT_ADM_500 = 274;
        public const int ADKE_DB_NOT_ADM_FOR = 275;
        public const int ADKE_DBTABLE_BOOKING = 276;
        public const int ADKE_INVOICE_OR_DELIVERY_NOTE_PRINTED = 277;
        public const int ADKE_DBTABLE_NOT_IN_ADM_VER = 278;
        public const int ADKE_INVALID_COUNTRY_CODE = 279;
        public const int ADKE_DBTABLE_PRICE = 280;
        public const int ADKE_GETADMSIZE = 281;
        public const int ADKE_CANT_CHANGE_WRITE_FLAG = 282;
        public const int ADKE_CANT_CHANGE_WHEN_WRITE_FLAG = 283;
        public const int ADKE_DOC_SENT_EDI = 284;
        public const int ADKE_DBTABLE_MEMBER = 285;
        public const int ADKE_DELETE_DENIED_HEAD_OF_FAMILY = 286;
        public const int ADKE_DELETE_DENIED_MEMBER_OF_FAMILY = 287;
        public const int ADKE_HEAD_OF_FAMILY_NEED_OWN_ADRESS = 288;
        public const int ADKW_FAILED_LOAD_ADDRESS_FROM_HEAD_OF_FAMILY = 289;
        public const int ADKW_FAILED_LOAD_ADDRESS_TO_MEMBER_OF_FAMILY = 290;
        /// <summary>
        /// The ten free categories follow fixed arithmetic: ADKE_INVALID_FREE_CATEGORY_n is 290+n
        /// and ADKE_FREE_CATEGORY_n_INACTIVE is 300+n. Category 7 therefore gives 297 and 307.
        /// </summary>
        public const int ADKE_INVALID_FREE_CATEGORY_1 = 291;
        public const int ADKE_INVALID_FREE_CATEGORY_2 = 292;
        public const int ADKE_INVALID_FREE_CATEGORY_3 = 293;
        public const int ADKE_INVALID_FREE_CATEGORY_4 = 294;
        public const int ADKE_INVALID_FREE_CATEGORY_5 = 295;
        public const int ADKE_INVALID_FREE_CATEGORY_6 = 296;
        public const int ADKE_INVALID_FREE_CATEGORY_7 = 297;
        public const int ADKE_INVALID_FREE_CATEGORY_8 = 298;
        public const int ADKE_INVALID_FREE_CATEGORY_9 = 299;
        public const int ADKE_INVALID_FREE_CATEGORY_10 = 300;
        public const int ADKE_FREE_CATEGORY_1_INACTIVE = 301;
        public const int ADKE_FREE_CATEGORY_2_INACTIVE = 302;
        public const int ADKE_FREE_CATEGORY_3_INACTIVE = 303;
        public const int ADKE_FREE_CATEGORY_4_INACTIVE = 304;
        public const int ADKE_FREE_CATEGORY_5_INACTIVE = 305;
        public const int ADKE_FREE_CATEGORY_6_INACTIVE = 306;
        public const int ADKE_FREE_CATEGORY_7_INACTIVE = 307;
        public const int ADKE_FREE_CATEGORY_8_INACTIVE = 308;
        public const int ADKE_FREE_CATEGORY_9_INACTIVE = 309;
        public const int ADKE_FREE_CATEGORY_10_INACTIVE = 310;
        public const int ADKE_DBTABLE_ARTICLE_PARCEL = 311;
        public const int ADKE_DBTABLE_PURCHASE_PRICE = 312;
        public const int ADKE_DBTABLE_ORDER = 313;
        public const int ADKE_DBTABLE_ORDER_ROW = 314;
        public const int ADKE_DBTABLE_OFFER = 315;
        public const int ADKE_DBTABLE_OFFER_ROW = 316;
        public const int ADKE_DBTABLE_BOOKING_ROW = 317;
        public const int ADKE_DBTABLE_FREE_CATEGORIES = 318;
        public const int ADKE_INVALID_GENDER = 319;
        public const int ADKE_MEMBER_OF_FAMILY_NOT_OWN_ADRESS = 320;
        public const int ADKE_SORTORDER_NOT_IN_ADM_VER = 321;
        public const int ADKE_EDIT_DENIED_MARKED_NOT_DONE = 322;
        public const int ADKE_INVOICE_EDIT_DENIED_CUSTOMER_NAME = 323;
        public const int ADKE_ORDER_EDIT_DENIED_ROWS_IN_LEDGER = 324;
        public const int ADKE_SWIFT_AND_BG_NECESSARY = 325;
        public const int ADKW_CHANGE_OF_CURRENCY_CODE = 326;
        public const int ADKW_CHANGE_OF_CURRENCY_RATE = 327;
        public const int ADKW_CHANGE_OF_CUSTOMER_OTHER_CURRENCY = 328;
        public const int ADKE_MEMBER_IN_FAMILY = 329;
        public const int ADKE_DATE2_ONLY_FOR_MEMBER_FEE = 330;
        public const int ADKE_MEMBER_FEE_MUST_HAVE_DATE2 = 331;
        public const int ADKE_DBTABLE_DELIVERY_NOTE = 332;
        public const int ADKE_INCOMING_ORDER_EXISTS_SUPPLIER = 333;
        public const int ADKE_INCOMING_ORDER_EXISTS_ARTICLE = 334;
        public const int ADKE_DELIVERY_NOTE_ON_SUPPLIER_INVOICE = 335;
        public const int ADKE_SUPPLIER_NOT_ON_DELIVERY_NOTE = 336;
        public const int ADKE_DELETE_DENIED_DELIVERY_NOTE_ROWS = 337;
        public const int ADKE_ACCOUNT_FOR_DEBT_DELIVERY_NOTE_MISSING = 338;
        public const int ADKE_UPDATE_DENIED_DELETE = 339;
        public const int ADKE_INVALID_CONNECTION_TYPE = 340;
        public const int ADKE_INVALID_DELNOTEROW = 341;
        public const int ADKE_DELNOTEROW_NOT_ON_DOCUMENT = 342;
        public const int ADKE_BOOKROW_NOT_ON_DOCUMENT = 343;
        public const int ADKE_INVALID_DOCUMENT = 344;
        public const int ADKE_INVOICENR_ALREADY_EXIST = 345;
        public const int ADKE_UPDATE_ROW_INCORRECT = 346;
        public const int ADKE_BOOKROW_NOT_ON_DOC_FIELD_MISSING = 347;
        /// <summary>
        /// ADKE_OPENEX (348) and ADKE_RESET_STRUCT (349) sit far from their base-operation
        /// relatives ADKE_OPEN (100) and ADKE_DELETE_STRUCT (101).
        /// </summary>
        public const int ADKE_OPENEX = 348;
        public const int ADKE_RESET_STRUCT = 349;
        public const int ADKE_NOT_ALLOWED_RECOPY_COMPANY = 350;
        public const int ADKE_DBTABLE_PACKAGE_HEAD = 351;
        public const int ADKE_DBTABLE_PACKAGE_ROW = 352;
        public const int ADKE_DBTABLE_IMP_PACKAGE_HEAD = 353;
        public const int ADKE_DBTABLE_IMP_PACKAGE_ROW = 354;
        public const int ADKE_DIVIDE_MORE_THAN_DELIVERED = 355;
        public const int ADKE_DIVIDE_NEGATIVE_VALUE = 356;
        public const int ADKE_PACKAGE_REF_NOT_VALID = 357;
        public const int ADKE_PACKAGE_ORDERROW_NOT_VALID = 358;
        public const int ADKE_PACKAGE_NOT_CREATED = 359;
        public const int ADKE_INVALID_PACKAGE = 360;
        public const int ADKE_PACKAGE_CHANGE_NOT_ALLOWED = 361;
        public const int ADKE_NO_CHANGE_ORDERROW_WITH_PACKAGE = 362;
        public const int ADKE_CUSTOMER_INVALID_FORPACKTYP = 363;
        public const int ADKE_WEBSHOP_NOT_ACTIVE = 364;
        public const int ADKE_EDI_NOT_ACTIVE = 365;
        public const int ADKE_DELNOTE_NOT_CREATED_BY_EDI = 366;
        public const int ADKE_PACKAGE_REF_CHANGE_NOT_ALLOWED = 367;
        public const int ADKE_PACKAGE_NUMBER_NOT_ALLOWED = 368;
        public const int ADKE_CHANGE_NOT_ALLOWED_DELNOTE_NOT_PRINT = 369;
        public const int ADKE_CHANGE_NOT_ALLOWED_ORDER_OBLITERATED = 370;
        public const int ADKE_CHANGE_NOT_ALLOWED_ORDER_PRINTED = 371;
        public const int ADKE_DOC_SENT_WAITING_RECEIPT = 372;
        public const int ADKE_INVALID_VAT_CODE = 373;
        public const int ADKE_DBTABLE_DELIVERY_ADDRESS = 374;
        public const int ADKE_INVOICE_FROM_ORDER_DELIVERED = 375;
        public const int ADKE_ORDER_AMOUNT_PINNED_ROW = 376;
        public const int ADKE_BUILDING_SERVICE_EXP = 377;
        public const int ADKE_EXP_BUILDING_SERVICE = 378;
        public const int ADKE_BUILD_SERVICE_INACTIVE = 379;
        /// <summary>
        /// The EX navigation codes run FIRSTEX 380, NEXTEX 381, FINDEX 382, PREVIOUSEX 383, LASTEX
        /// 384. Their order differs from the base codes (FIND 82 before FIRST 83), so no fixed
        /// offset maps a base code to its EX code.
        /// </summary>
        public const int ADKE_FIRSTEX = 380;
        public const int ADKE_NEXTEX = 381;
        public const int ADKE_FINDEX = 382;
        public const int ADKE_PREVIOUSEX = 383;
        public const int ADKE_LASTEX = 384;
        public const int ADKE_CODE_OF_UNIT_ISOERR = 385;
        public const int ADKE_GET_VATPERCENT_ON_ARTICLE = 386;
        public const int ADKE_GET_VATPERCENT_ON_ARTICLE_NOT_FOUND = 387;
        public const int ADKE_GET_CUSTOMER_PRICE_ON_ARTICLE = 388;
        public const int ADKE_GET_CUSTOMER_PRICE_ON_ARTICLE_NOT_FOUND = 389;
        public const int ADKE_GET_VATPERCENT_ON_ARTICLE_NO_VATCODE = 390;
        public const int ADKE_CODE_OF_UNIT_DOMESTIC_MUST_EXIST = 391;
        public const int ADKE_CODE_OF_UNIT_CANT_CHANGE_FOREIGN = 392;
        public const int ADKE_CODE_OF_UNIT_CANT_CHANGE_DOMESTIC = 393;
        public const int ADKE_CODE_OF_UNIT_CANT_DELETE = 394;
        public const int ADKE_DBTABLE_YOURREF_CUSTOMER = 395;
        public const int ADKE_DBTABLE_YOURREF_SUPPLIER = 396;
        public const int ADKE_CODE_OF_UNIT_INCORRECT_VALUE = 397;
        public const int ADKE_DBTABLE_CODE_OF_COUNTRY = 398;
        public const int ADKE_ARTICLE_PURCHASE_PRICE_G_MUST_EXIST = 399;
        public const int ADKE_ARTICLE_PURCHASE_PRICE_CANT_DELETE = 400;
        public const int ADKE_DBTABLE_CUSTOMERPAYMENT = 401;
        public const int ADKE_CUSTOMERPAYMENT_ROWTYPE_MISSING = 402;
        public const int ADKE_CUSTOMERPAYMENT_ROWTYPE_ERROR = 403;
        public const int ADKE_CUSTOMERPAYMENT_PAYMENTCODE_MUST_EXIST = 404;
        public const int ADKE_CUSTOMERPAYMENT_ADJUSTMENTCODE_MUST_EXIST = 405;
        public const int ADKE_CUSTOMERPAYMENT_ACCOUNT_MUST_EXIST = 406;
        public const int ADKE_CUSTOMERPAYMENT_INVALID_PAYMENTCODE = 407;
        public const int ADKE_CUSTOMERPAYMENT_AMOUNT_MUST_EXIST = 408;
        public const int ADKE_CUSTOMERPAYMENT_CURRENCY_PROBLEM = 409;
        public const int ADKE_CUSTOMERPAYMENT_INVOICE_ERROR = 410;
        public const int ADKE_CUSTOMERPAYMENT_FEEACCOUNT_MUST_EXIST = 411;
        public const int ADKE_CUSTOMERPAYMENT_ADJUSTMENTACCOUNT_MUST_EXIST = 412;
        public const int ADKE_CUSTOMERPAYMENT_CONNECTROW_MUST_EXIST = 413;
        public const int ADKE_CUSTOMERPAYMENT_FEE_EXISTS = 414;
        public const int ADKE_CUSTOMERPAYMENT_ADJUSTMENT_EXISTS = 415;
        public const int ADKE_CUSTOMERPAYMENT_INVALID_INVOICE = 416;
        public const int ADKE_CUSTOMERPAYMENT_PAYMENTCODE_ERROR = 417;
        public const int ADKE_CUSTOMERPAYMENT_ADJUSTMENTCODE_ERROR = 418;
        public const int ADKE_CUSTOMERPAYMENT_NO_BETROW = 419;
        public const int ADKE_CUSTOMERPAYMENT_CONNECTROW_ERROR = 420;
        public const int ADKE_CUSTOMERPAYMENT_JOURNAL = 421;
        public const int ADKE_CUSTOMERPAYMENT_ONLY_KR = 422;
        public const int ADKE_CUSTOMERPAYMENT_INVALID_ADJ_CODE = 423;
        public const int ADKE_CUSTOMERPAYMENT_CANT_DELETE = 424;
        public const int ADKE_CUSTOMERPAYMENT_CANT_DELETE_BATCH = 425;
        public const int ADKE_CUSTOEMRPAYMENT_CANT_DELETE_JOURN = 426;
        public const int ADKE_CUSTOMERPAYMENT_ROWNUM_ONLY_DELETE = 427;
        public const int ADKE_CUSTOEMRPAYMENT_CANT_DELETE_CANCELLED = 428;
        public const int ADKE_CUSTOMERPAYMENT_CANT_DELETE_SETTLED = 429;
        public const int ADKE_CUSTOMERPAYMENT_NO_ACCOUNT = 411;
        public const int ADKE_DBTABLE_CODE_OF_WAY_OF_PAYMENT = 430;
        public const int ADKE_DBTABLE_CODE_OF_ADJUSTMENT_CODE = 431;
        public const int ADKE_CUSTOMERPAYMENT_ZERO_NOT_ALLOWED = 432;
        public const int ADKW_CUSTPMERPAYMENT_NEG_AMOUNT = 433;
        public const int ADKE_DBTABLE_SUPPLIERPAYMENT = 434;
        public const int ADKW_FIELD_NOT_IN_USE_ANYMORE = 435;
        public const int ADKE_CASH_RECEIPT_MUST_BE_PRINTED = 436;
        public const int ADKE_ARTICLE_PURCHASE_PRICE_NO_MAN_CHANGE = 437;
        public const int ADKE_ARTICLE_PURCHASE_PRICE_GREATER_ZERO = 438;
        public const int ADKE_EDIT_DENIED_CURRENCY = 439;
        public const int ADKE_EDIT_DENIED_TEXTROW = 440;
        public const int ADKE_EDIT_DENIED_JOURN = 441;
        public const int ADKE_INVALID_TYPE_OF_CURRENCY = 442;
        public const int ADKE_BUILD_SERVICE_GENERAL_REDUCTION = 443;
        public const int ADKE_EXPORT_GENERAL_REDUCTION = 444;
        public const int ADKE_GENERAL_REDUCTION_EU = 445;
        public const int ADKE_GENERAL_REDUCTION_BUILD_SERVICE = 446;
        public const int ADKE_GENERAL_REDUCTION_NOT_ACTIVE = 447;
        public const int ADKW_INVOICE_COM_REMOVE_PRINTED = 448;
        public const int ADKE_INVOICE_NO_CHANGE_SKVHUS = 449;
        public const int ADKE_PRICE_CANT_DELETE = 450;
        public const int ADKE_PRICE_PRICE_GREATER_ZERO = 451;
        public const int ADKE_PRICE_CANT_COMBINE_GR_PRECENT = 452;
        public const int ADKE_PRICE_PRICE_G_MUST_EXIST = 453;
        public const int ADKE_DBTABLE_VER = 454;
        public const int ADKE_DBTABLE_VER_ROW = 455;
        public const int ADKE_VERIFICATION_CANT_LOCK = 456;
        public const int ADKE_VERIFICATION_YEAR_LOCKED = 457;
        public const int ADKE_VERIFICATION_VER_SERIE_NOT_ACTIVE = 458;
        public const int ADKE_VERIFICATION_NO_ROWS = 459;
        public const int ADKE_VERIFICATION_NO_AMOUNT = 460;
        public const int ADKE_VERIFICATION_MONTH_LOCKED = 461;
        public const int ADKE_CANT_FIND_YEAR_ID = 462;
        public const int ADKE_VERIFICATION_ROW_NO_ACCOUNT = 463;
        public const int ADKE_VERIFICATION_ROW_NO_AMOUNT = 464;
        public const int ADKE_ACCOUNT_DEMAND_PROJEKT = 465;
        public const int ADKE_ACCOUNT_DEMAND_PROFIT_CENTRE = 466;
        public const int ADKE_VERIFICATION_DIFF = 467;
        public const int ADKE_ACCOUNT_DEMAND_TEXT = 468;
        public const int ADKE_DENIED_TEXT_ON_ACCOUNT = 469;
        public const int ADKE_VERIFICATION_DATE_DONT_MATCH_YEAR = 470;
        public const int ADKE_DENIED_SUB_ACCOUNT_ON_ACCOUNT = 471;
        public const int ADKE_ACCOUNT_DEMAND_SUB_ACCOUNT = 472;
        public const int ADKE_ACCOUNT_DEMAND_QUANTITY = 473;
        public const int ADKE_DENIED_QUANTITY_ON_ACCOUNT = 474;
        public const int ADKE_DBTABLE_BOOKINGYEAR = 475;
        public const int ADKE_GETVARIANT = 476;
        public const int ADKE_ORDER_NOT_DONE = 477;
        public const int ADKE_ORDER_NO_ROWS_SHIPED = 478;
        /// <summary>
        /// ADKW_EANLOC_INVALID (479) and ADKW_SUPPLIER_NOT_FOREIGN (480) are warnings placed inside
        /// the error run. Sorting or filtering by value mixes them with the errors on either side.
        /// </summary>
        public const int ADKW_EANLOC_INVALID = 479;
        public const int ADKW_SUPPLIER_NOT_FOREIGN = 480;
        public const int ADKE_DBTABLE_CODE_OF_DISCOUNT_CODE = 481;
        public const int ADKE_GET_SIE = 482;
        public const int ADKE_CANT_CREATE_DESTINATION = 483;
        public const int ADKE_CANT_CREATE_SIEFILE = 484;
        public const int ADKE_ORGNR_DONT_EXIST = 485;
        public const int ADKE_EXCLUSIVE_LOCK = 486;
        public const int ADKE_DISCOUNT_AGREEMENT_ROW_INVALID_COMBINATION = 487;
        public const int ADKE_INVALID_FIELD_ID = 488;
        public const int ADKE_DBTABLE_PRM = 489;
        public const int ADKW_EDI_XMLT = 490;
        public const int ADKE_EDI_INVALID_PRINTOPTION = 491;
        public const int ADKE_EDI_BLETTER_MUST_SEND_SE = 492;
        public const int ADKE_EDI_INFORMATION_IS_MISSING = 493;
        public const int ADKE_EDI_COMPLETE_SENDER = 494;
        public const int ADKE_EDI_COMPLETE_RECEIVER = 495;
        public const int ADKE_EDI_INVALID_EMAIL = 496;
        public const int ADKW_EDI_TERMS_IS_MISSING = 497;
        public const int ADKE_EDI_IDENTITY_IS_MISSING = 498;
        public const int ADKE_EDI_FIELD_NOT_ACTIVE = 499;
        public const int ADKE_DBTABLE_CONTACTS = 500;
        public const int ADKE_DBTABLE_CODE_OF_CONTACT_TITLES = 501;
        public const int ADKE_CODE_OF_CONTACT_TITLES_NAME_EXIST = 502;
        public const int ADKE_DBTABLE_CODE_OF_CONTACT_GROUPS = 503;
        public const int ADKE_CODE_OF_CONTACT_GROUPS_NAME_EXIST = 504;
        public const int ADKE_DBTABLE_CODE_OF_CONTACT_CONTACT_GROUP = 505;
        public const int ADKE_CONTACT_NOT_FOUND = 506;
        public const int ADKE_CODE_OF_CONTACT_GROUP_NOT_FOUND = 507;
        public const int ADKE_CODE_OF_CONTACT_CONTACT_GROUP_EXIST = 508;
        public const int ADKW_CONTACT_SIGN_MUST_EXIST = 509;
        public const int ADKW_CONTACT_SIGN_COMBINATION_EXIST = 510;
        public const int ADKE_INVALIDE_PHONE_NUMBER = 511;
        public const int ADKW_ADRESS_MISSMATCH = 512;
        public const int ADKE_CONTACT_NAME_OR_SIGN_IS_MISSING = 513;
        public const int ADKW_PHONE_NUMBER_LENGTH = 514;
        public const int ADKE_REF_EXIST = 515;
        public const int ADKE_CONTACT_SIGN_NOT_FOUND = 516;
        public const int ADKE_CANT_COMBINE_REF_SIGN = 517;
        public const int ADKE_DBTABLE_TAX_REDUCTION = 518;
        public const int ADKE_INVALID_PERSONAL_IDENTITY = 519;
        public const int ADKE_PERSONAL_IDENTITY_EXIST = 520;
        public const int ADKE_TAX_REDUCTION_INVALID_REDUCTION_SUM = 521;
        public const int ADKE_TAX_REDUCTION_INACTIVE = 522;
        public const int ADKE_TABLE_FIELD_NOT_ACTIVE = 523;
        public const int ADKE_TAX_REDUCTION_NONPOSITIVE_AMOUNT = 524;
        public const int ADKW_TAX_REDUCTION_INVALID_HOUSING_COOPERATIVE = 525;
        public const int ADKE_TAX_REDUCTION_BUILDING_WORK_INACTIVE = 526;
        public const int ADKE_TAX_REDUCTION_INACTIVE_ON_INVOICE = 527;
        public const int ADKE_INVOICE_DENIED_TAX_REDUCTION_DATE = 528;
        public const int ADKE_INVOICE_DENIED_TAX_REDUCTION_EXPORT = 529;
        public const int ADKE_INVOICE_DENIED_TAX_REDUCTION_BUILD_SERVICE = 530;
        public const int ADKE_INVOICE_DENIED_TAX_REDUCTION_EU = 531;
        public const int ADKE_INVOICE_DENIED_TAX_REDUCTION_THIRD_PART = 532;
        public const int ADKE_INVOICE_DENIED_TAX_REDUCTION_CURRENCY = 533;
        public const int ADKE_INVOICE_DENIED_TAX_REDUCTION_EDI = 534;
        public const int ADKW_INVOICE_TAX_REDUCTION_RESET = 535;
        public const int ADKE_INVOICE_DENIED_DUE_TO_TAX_REDUCTION = 536;
        public const int ADKE_INVOICE_DENIED_TAX_REDUCTION_MISSING_INFO = 537;
        public const int ADKE_INVOICE_DENIED_TAX_REDUCTION_TOO_HIGH_AMOUNT = 538;
        public const int ADKE_PRM_DENIED_DUE_TO_TAX_REDUCTION = 539;
        public const int ADKE_INVOICE_SENDING = 540;
        public const int ADKE_INVOICE_DENIED_TAX_REDUCTION_CURRENCY_CHANGE = 541;
        public const int ADKE_INVOICE_ROW_NO_TAX_REDUCTION = 542;
        public const int ADKE_TAX_REDUCTION_INVOICE_ONLY = 543;
        public const int ADKE_INVOICE_ROW_DENIED_TAX_REDUCTION_PACKAGE = 544;
        public const int ADKE_INVOICE_ROW_DENIED_TAX_REDUCTION_TYPE_OF_ROW = 545;
        public const int ADKE_TAX_REDUCTION_AMOUNT_MAX = 546;
        public const int ADKW_TAX_REDUCTION_AMOUNT_TOO_LOW = 547;
        public const int ADKE_CUSTOMER_PAYMENT_TAX_REDUCTION_DELETE = 548;
        public const int ADKE_DENIED_FOLJ_INVOICE = 549;
        public const int ADKE_ALL_IS_RESERVED = 550;
        public const int ADKE_TAX_REDUCTION_DESCRIPTION_OF_PROPERTY_EMPTY = 551;
        public const int ADKW_FIELD_NOT_IN_USE = 552;
        public const int ADKE_PROJECT_COMPLETED = 553;
        public const int ADKE_DBTABLE_AGREEMENT = 554;
        public const int ADKE_AGREEMENT_START_DATE = 555;
        public const int ADKE_AGREEMENT_END_DATE = 556;
        public const int ADKE_AGREEMENT_START_BLANK = 557;
        public const int ADKE_AGREEMENT_PERIOD_START_DATE = 558;
        public const int ADKE_AGREEMENT_PERIOD_END_DATE = 559;
        public const int ADKE_JOURNAL_IN_PROGRESS = 560;
        public const int ADKE_AGREEMENT_CANT_CHANGE_INVOICE_CREATED = 561;
        public const int ADKW_AGREEMENT_INVOICE_CREATED = 562;
        public const int ADKE_AGREEMENT_MONTH = 563;
        public const int ADKE_AGREEMENT_DAY = 564;
        public const int ADKE_AGREEMENT_INTERVAL = 565;
        public const int ADKW_AGREEMENT_BUILDING_SERVICE = 566;
        public const int ADKW_AGREEMENT_EXPORT = 567;
        public const int ADKE_AGREEMENT_DELETE_ACTIVE = 568;
        public const int ADKE_AGREEMENT_CHANGE_NOT_ACTIVE = 569;
        public const int ADKE_INVOICE_DENIED_INTEREST_CURRENCY_CHANGE = 570;
        public const int ADKE_AGREEMENT_MAKUL = 571;
        public const int ADKE_AGREEMENT_NOT_ACTIVE = 572;
        public const int ADKE_INVOICE_MULTIPLE_CONNECTIONS = 573;
        public const int ADKE_INVOICE_INVALID_AGREEMENT_DATE_TYPE = 574;
        public const int ADKE_INVOICE_NON_AGREEMENT_DATE_GIVEN = 575;
        public const int ADKE_AGREEMENT_DOESNT_EXIST = 576;
        /// <summary>
        /// ADKE_FIND2 (577) names a second find operation, apart from ADKE_FIND (82) and
        /// ADKE_FINDEX (382).
        /// </summary>
        public const int ADKE_FIND2 = 577;
        public const int ADKE_AGREEMENT_DATE_AFTER_END_DATE = 578;
        public const int ADKW_OOF_EXP_EU = 579;
        public const int ADKE_LICENSE_NO_KEY = 580;
        public const int ADKE_LICENSE_VERSION = 581;
        public const int ADKE_LICENSE_EXPIRED = 582;
        public const int ADKE_LICENS_NO_API = 583;
        public const int ADKE_LONG_TO_DATETIME = 584;
        public const int ADKE_DATETIME_TO_LONG = 585;
        public const int ADKE_DT_TO_SHORT_STRING = 586;
        public const int ADKE_INVALID_DATETIME_STRING = 587;
        public const int ADKE_DBTABLE_CUSTOMER_DISCOUNT_ROW = 588;
        public const int ADKE_DBTABLE_ARTICLE_NAME = 589;
        public const int ADKE_DBTABLE_PRM2 = 590;
        public const int ADKE_WRONG_INVOICE_DATE = 591;
        public const int ADKE_CANT_CHANGE_COUNTRYCODE = 592;
        public const int ADKE_CANT_CHANGE_WRITE_FLAG2 = 593;
        public const int ADKE_EDIT_DENIED_USED_FOLJ = 594;
        public const int ADKE_DELETE_ACCOUNT_DENIED_TRANS = 595;
        public const int ADKE_DELETE_ACCOUNT_DENIED_BAL = 596;
        public const int ADKE_DELETE_ACCOUNT_DENIED_SALDO = 597;
        public const int ADKE_DELETE_ACCOUNT_DENIED_BUDGET = 598;
        public const int ADKE_DELETE_ACCOUNT_DENIED_PROJ = 599;
        public const int ADKE_GET_BOOKINGYEAR_ID = 600;
        public const int ADKE_DATE_NOT_WITHIN_ANY_BOOKING_YEAR = 601;
        public const int ADKE_LICENSE_NO_SERVICE_AGREEMENT = 602;
        public const int ADKE_DBTABLE_TAX_REDUCTION_ORDER = 603;
        public const int ADKE_DBTABLE_TAX_REDUCTION_AVTAL = 604;
        public const int ADKE_DBTABLE_VERIFICATION_SERIES = 605;
        public const int ADKE_GET_TIMESTAMP_FIELD = 606;
        public const int ADKE_TIMESTAMP_FIELD_NOT_FOUND = 607;
        public const int ADKE_CANT_COMBINE_REF_SIGN_OOI = 608;
        public const int ADKE_REFXXX_ID_NOT_ALLOWED = 609;
        public const int ADKE_REFXXX_ID_REQUIRED = 610;
        public const int ADKE_NO_CONTACT_ALLOWED = 611;
        public const int ADKE_WRONG_CONTACT_TYPE = 612;
        public const int ADKE_WRONG_CONTACT_TYPE_DEMAND = 613;
        public const int ADKE_DBTABLE_BOOKKEEPINGHIST = 614;
        public const int ADKE_PERIODISERING_ON_SUPPLIER_INVOICE = 615;
        public const int ADKE_GETCOMPANYNAME = 616;
        public const int ADKE_GETCOMPANYNAMEEX = 617;
        public const int ADKE_DBTABLE_PERIODIC_ADJUSTMENT = 618;
        public const int ADKE_INACTIVE_DENIED_WEBBSHOPARTICLE = 619;
        public const int ADKE_WEBBSHOPARTICLE_DENIED_INACTIVE = 620;
        public const int ADKE_TAX_REDUCTION_SUM_MORE_THAN_TO_PAY = 621;
        public const int ADKE_NO_ACCOUNT = 622;
        public const int ADKE_INVOICE_EDIT_DENIED_ROWS_IN_LEDGER = 623;
        public const int ADKE_DOC_PRINTED = 624;
        public const int ADKE_GET_CUSTOMER_PRICE_ON_ARTICLE2 = 625;
        public const int ADKE_GETCOMPANYSETTING = 626;
        public const int ADKE_INVALID_START_DATE = 627;
        public const int ADKE_INVALID_NUMBER_OF_MONTHS = 628;
        public const int ADKE_PERIODIC_ADJUSTMENT_EXISTS = 629;
        public const int ADKE_ROW_FOR_PERIODIC_ADJUSTMENT_NOT_FOUND = 630;
        public const int ADKE_PERIODIC_ADJUSTMENT_CREATE_ERROR = 631;
        public const int ADKE_PERIODIC_ADJUSTMENT_ACCOUNT_MISSING = 632;
        public const int ADKE_PERIODIC_ADJUSTMENT_AMOUNT_MISSING = 633;
        public const int ADKE_PERIODIC_ADJUSTMENT_NOT_CREDIT_OR_INTEREST = 634;
        public const int ADKE_PERIODIC_ADJUSTMENT_NO_INVOICE_DATE = 635;
        public const int ADKE_PERIODIC_ADJUSTMENT_INVOICE_TOTAL_ROW = 636;
        public const int ADKE_PERIODIC_ADJUSTMENT_INVOICE_ARTICLE_ROW = 637;
        /// <summary>
        /// This name carries the ADK_ prefix rather than ADKE_ or ADKW_, yet its value 638 lies
        /// inside the error run between 637 and 639. A search for error codes by prefix does not
        /// find it.
        /// </summary>
        public const int ADK_VERIFICATION_SERIES_MISSING = 638;
        public const int ADKE_VERIFICATION_VER_SERIE_CONSULTANT = 639;
        public const int ADKE_EDIT_DENIED_CREDIT_INVOICE = 640;
        public const int ADKE_EDIT_DENIED_INTEREST_INVOICE = 641;
        public const int ADKE_EDIT_DENIED_AUTOGIRO_INVOICE = 642;
        public const int ADKE_EDIT_DENIED_PAYMSTOP_INVOICE = 643;
        public const int ADKE_EDIT_DENIED_INVOICE_ALREADY_PAYED = 644;
        public const int ADKE_EDIT_DENIED_INVOICE_NEG_SALDO = 645;
        public const int ADKE_PRICELIST_NOT_ALLOWED_CHAR = 646;
        public const int ADKE_PRICELIST_WEBSHOP_DENIED_CHANGE_VALUTA = 647;
        public const int ADKE_DBTABLE_CUSTOMER_ARTICLE = 648;
        public const int ADKE_DBTABLE_ATTACHMENT_INFO = 649;
        public const int ADKE_VERIFICATION_LAST_MONTH_LOCKED = 650;
        public const int ADKE_DBTABLE_TAX_REDUCTION_TYPES = 651;
        public const int ADKE_NO_CHANGE_TAX_REDUCTION_TYPE_ALREADY_SET = 652;
        public const int ADKE_RUT_ROT_CONFLICT = 653;
        public const int ADKE_INVALID_TAX_REDUCTION_TYPE = 654;
        public const int ADKE_HOURSWORKED_ON_NON_LABOURCOST_ROW = 655;
        public const int ADKE_INVOICE_EDIT_DENIED_TAXREDUCTION_APPLIED = 656;
        public const int ADKE_ROW_ONLY_WORK_INVOICE_PRINTED = 657;
        public const int ADKE_ROW_ONLY_NO_WORK_INVOICE_PRINTED = 658;
        public const int ADKE_CUSTOMER_PAYMENT_PARTIAL_APPLY_TAXRED = 659;
        public const int ADKE_CUSTOMER_HOURSWORKED_NONEG = 660;
        public const int ADKE_INVOICE_PAYMENT_AUTOCOLLECT = 661;
        public const int ADKE_DENIED_CREDIT_INVOICE_AUTOCOLLECT = 662;
        public const int ADKE_DENIED_PRINT_AUTOCOLLECT = 663;
        public const int ADKE_CUSTOMER_PAYMENT_AUTOCOLLECT_DELETE = 664;
        public const int ADKE_DBTABLE_PRM3 = 665;
        public const int ADKE_PERIODISERING_ON_INVOICE = 666;
        /// <summary>
        /// The three GET_ codes at 667 to 669 carry the LAST, NROWS and ROWS names used by the
        /// field sets. ADKE_GET_ROW_DB_ID (670) carries the row-table name part of the ADK_DB
        /// pairs.
        /// </summary>
        public const int ADKE_GET_LAST_FIELD_ID = 667;
        public const int ADKE_GET_NROWS_FIELD_ID = 668;
        public const int ADKE_GET_ROWS_FIELD_ID = 669;
        public const int ADKE_GET_ROW_DB_ID = 670;
        /// <summary>
        /// ADKE_NULLPOINTER (671) and ADKE_INVALID_PDATA (672) sit beside
        /// ADKE_INVALID_STRUCT_POINTER (211) and its row variant (212) in meaning by name, but far
        /// apart in value.
        /// </summary>
        public const int ADKE_NULLPOINTER = 671;
        public const int ADKE_INVALID_PDATA = 672;
        public const int ADKE_UPGRADE_NEEDED = 673;
        public const int ADKE_LOGIN_DENIED = 674;
        public const int ADKE_INVALID_DB_LIC = 675;
        public const int ADKE_LOGIN_FAIL = 676;
        /// <summary>
        /// ADKE_OPEN2 (677) and ADKE_OPENEX2 (678) extend the open codes begun at ADKE_OPEN (100)
        /// and ADKE_OPENEX (348). ADKE_ADDEX (680) and ADKE_UPDATEEX (681) follow after
        /// ADKE_ISLOGINACTIVATED.
        /// </summary>
        public const int ADKE_OPEN2 = 677;
        public const int ADKE_OPENEX2 = 678;
        public const int ADKE_ISLOGINACTIVATED = 679;
        public const int ADKE_ADDEX = 680;
        public const int ADKE_UPDATEEX = 681;
        /// <summary>
        /// The filter codes take 682 to 687: three operation names followed by three
        /// INVALID_FILTER_ codes.
        /// </summary>
        public const int ADKE_SETFILTER = 682;
        public const int ADKE_ISFILTERABLE = 683;
        public const int ADKE_CLEARFILTERS = 684;
        public const int ADKE_INVALID_FILTER_FIELD = 685;
        public const int ADKE_INVALID_FILTER_EXPRESSION = 686;
        public const int ADKE_INVALID_FILTER_SYNTAX_VERSION = 687;
        public const int ADKE_ORDER_NOT_DELIVERED = 688;
        public const int ADKW_INVOICE_REMOVE_PRINTED_EXT = 689;
        public const int ADKE_INVOICE_TAX_REDUCTION_EACCOUNTING = 690;
        public const int ADKE_NO_CHANGE_LOCKED_FIELD_EXT = 691;
        public const int ADKE_NO_CHANGE_EXEMPTION_TAX = 692;
        public const int ADKE_NO_CHANGE_TAX_REDUCTION_TYPE = 693;
        public const int ADKE_NO_CHANGE_TAX_REDUKTION_HOUSEWORK = 694;
        public const int ADKE_NO_CHANGE_SOLD_INVOICE = 695;
        public const int ADKE_NO_CHANGE_INTRASTAT = 696;
        public const int ADKE_DBTABLE_PR_TEMPLATE = 697;
        public const int ADKE_INVALID_PR_TEMPLATE = 698;
        public const int ADKE_INVALID_FLAGS_OSS = 699;
        public const int ADKE_OSS_COUNTRY_CODE_MISSING = 700;
        public const int ADKE_INVALID_GOODS_TYPE = 701;
        public const int ADKE_DBTABLE_VAT_PERCENTAGE = 702;
        public const int ADKE_DBTABLE_CODE_OF_ARTICLE_VAT = 703;
        public const int ADKE_GET_EXT_FIELD = 704;
        public const int ADKE_INVALID_VALUE = 705;
        public const int ADKE_GET_CURRENT_TIMESTAMP = 706;
        public const int ADKE_DBTABLE_ATTACHMENT = 707;
        public const int ADKE_DBTABLE_VERIFICATION_ATTACHMENT = 708;
        public const int ADKE_SET_ENV_OPTION = 709;
        public const int ADKE_INSUFFICIENT_BUFFER = 710;
        public const int ADKE_DBTABLE_TAX_REDUCTION_OFFER = 711;
        /// <summary>
        /// ADKE_LAST_ERROR_CODE is a second name for 711, the value of
        /// ADKE_DBTABLE_TAX_REDUCTION_OFFER just above, and like other aliases it cannot share a
        /// switch with that name. It has to be raised whenever a higher code is appended, or range
        /// checks against it will exclude the new code.
        /// </summary>
        public const int ADKE_LAST_ERROR_CODE = 711;
    }
}
