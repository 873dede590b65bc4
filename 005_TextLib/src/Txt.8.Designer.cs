namespace TextLib {
    using System;
    
    
    public partial class Txt {
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Projekt Konfigurationer.
        /// </summary>
        public static string PROJ_SETUPS {
            get {
                return ResourceManager.GetString("PROJ_SETUPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Projekt:.
        /// </summary>
        public static string PROJECT {
            get {
                return ResourceManager.GetString("PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Denna funktion skapar ett projekt som endast innehaller registrerade metadata..
        /// </summary>
        public static string PROJECT_FROM_TEST_RESULT {
            get {
                return ResourceManager.GetString("PROJECT_FROM_TEST_RESULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Projektnamn.
        /// </summary>
        public static string PROJECT_NAME {
            get {
                return ResourceManager.GetString("PROJECT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Projekt egenskaper.
        /// </summary>
        public static string PROJECT_PROP {
            get {
                return ResourceManager.GetString("PROJECT_PROP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Projektnamn maste valjas..
        /// </summary>
        public static string PROJECT_REQUIRED {
            get {
                return ResourceManager.GetString("PROJECT_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Det verkar som OTDR-setupet har andrats sedan senaste testerna togs med aktiva spannamn. Vill du ta bort spannamn fran OTDR-greppen?.
        /// </summary>
        public static string PROMPT_CLEAR_OTDR_SPAN {
            get {
                return ResourceManager.GetString("PROMPT_CLEAR_OTDR_SPAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Ange atercertifieringsavstand eller lamna tom för att ateraktivera fullskaleknapparna.
        /// </summary>
        public static string PROMPT_RECERTIFY_TO_SPAN {
            get {
                return ResourceManager.GetString("PROMPT_RECERTIFY_TO_SPAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Fördröjning per;.
        /// </summary>
        public static string PROP_DELAY_LINE1 {
            get {
                return ResourceManager.GetString("PROP_DELAY_LINE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Längd.
        /// </summary>
        public static string PROP_DELAY_LINE2 {
            get {
                return ResourceManager.GetString("PROP_DELAY_LINE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Fördröjning per längd.
        /// </summary>
        public static string PROP_DELAY_PNT {
            get {
                return ResourceManager.GetString("PROP_DELAY_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Fördröjning per längd:.
        /// </summary>
        public static string PROPAGATION_DELAY_PNT {
            get {
                return ResourceManager.GetString("PROPAGATION_DELAY_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Egenskaper.
        /// </summary>
        public static string PROPERTIES {
            get {
                return ResourceManager.GetString("PROPERTIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Förbereder data....
        /// </summary>
        public static string PROV_DATA {
            get {
                return ResourceManager.GetString("PROV_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Förbereder listan....
        /// </summary>
        public static string PROV_LIST {
            get {
                return ResourceManager.GetString("PROV_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Atergivning av OTDR-spår har inaktiver Autojack-stopp..
        /// </summary>
        public static string PRT_AJACK {
            get {
                return ResourceManager.GetString("PRT_AJACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Atergivning av OTDR-spar vid full skala har inaktiver Autojack-stopp. Enbart det synliga informationsspåret skrivs ut..
        /// </summary>
        public static string PRT_FULL_PG_OTDR {
            get {
                return ResourceManager.GetString("PRT_FULL_PG_OTDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Atergivning av OTDR-locator har inaktiver Autojack-stopp. Kontrollera testfibrer igen innan du tar bort kopplingen.
        ///.
        /// </summary>
        public static string PRT_MAP {
            get {
                return ResourceManager.GetString("PRT_MAP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Atergivning av Insertion Loss Map har inaktiver Autojack-stopp..
        /// </summary>
        public static string PRT_NET {
            get {
                return ResourceManager.GetString("PRT_NET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Atergivning av OTDR-noter har inaktiver Autojack-stopp..
        /// </summary>
        public static string PRT_NOTES {
            get {
                return ResourceManager.GetString("PRT_NOTES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat:  (dB).
        /// </summary>
        public static string PSACR_PARENS_DB {
            get {
                return ResourceManager.GetString("PSACR_PARENS_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Redovisning av A-ACR-F.
        /// </summary>
        public static string PSACR_TITLE {
            get {
                return ResourceManager.GetString("PSACR_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat.
        /// </summary>
        public static string PSACRR_CHOICE_PNT {
            get {
                return ResourceManager.GetString("PSACRR_CHOICE_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat:  (dB).
        /// </summary>
        public static string PSACRR_PARENS_DB {
            get {
                return ResourceManager.GetString("PSACRR_PARENS_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat:  (dB).
        /// </summary>
        public static string PSELFEXT_PARENS_DB {
            get {
                return ResourceManager.GetString("PSELFEXT_PARENS_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat.
        /// </summary>
        public static string PSELFEXT_PNT {
            get {
                return ResourceManager.GetString("PSELFEXT_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat.
        /// </summary>
        public static string PSELFEXT_REM_CHOICE_PNT {
            get {
                return ResourceManager.GetString("PSELFEXT_REM_CHOICE_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat:  (dB).
        /// </summary>
        public static string PSELFEXTR_PARENS_DB {
            get {
                return ResourceManager.GetString("PSELFEXTR_PARENS_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Redovisning av PSNEXT.
        /// </summary>
        public static string PSNEXT_MTITLE_PNT {
            get {
                return ResourceManager.GetString("PSNEXT_MTITLE_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat:  (dB).
        /// </summary>
        public static string PSNEXT_PARENS_DB {
            get {
                return ResourceManager.GetString("PSNEXT_PARENS_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat.
        /// </summary>
        public static string PSNEXT_REM_CHOICE_PNT {
            get {
                return ResourceManager.GetString("PSNEXT_REM_CHOICE_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat:  (dB).
        /// </summary>
        public static string PSNEXTR_PARENS_DB {
            get {
                return ResourceManager.GetString("PSNEXTR_PARENS_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Pulsbredd.
        /// </summary>
        public static string PULSE_WIDTH {
            get {
                return ResourceManager.GetString("PULSE_WIDTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Inkopt.
        /// </summary>
        public static string PURCHASED_ENABLE {
            get {
                return ResourceManager.GetString("PURCHASED_ENABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Bandbredd.
        /// </summary>
        public static string QBAND {
            get {
                return ResourceManager.GetString("QBAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Plottningstyp: 132.
        /// </summary>
        public static string QPLOT_TYPE {
            get {
                return ResourceManager.GetString("QPLOT_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Sorteringen raderas. Vill du forsatta?.
        /// </summary>
        public static string QSORT_DESC {
            get {
                return ResourceManager.GetString("QSORT_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Detta misslyckaNgot fel har uppståttar troligen pga namnkonflikter. Vill du ange nya namn för de valda senasterna ?.
        /// </summary>
        public static string QUALIFY_MERGE {
            get {
                return ResourceManager.GetString("QUALIFY_MERGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Minst 2 000 m.
        /// </summary>
        public static string QUARTER_SCALE {
            get {
                return ResourceManager.GetString("QUARTER_SCALE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Snabbplottning.
        /// </summary>
        public static string QUICK_PLOT {
            get {
                return ResourceManager.GetString("QUICK_PLOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Snabbsortering.
        /// </summary>
        public static string QUICK_SORT {
            get {
                return ResourceManager.GetString("QUICK_SORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Station-/Koppling:.
        /// </summary>
        public static string RACK {
            get {
                return ResourceManager.GetString("RACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Station-/Kopplingsinformation.
        /// </summary>
        public static string RACK_PROP {
            get {
                return ResourceManager.GetString("RACK_PROP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Testomfang.
        /// </summary>
        public static string RANGE {
            get {
                return ResourceManager.GetString("RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Raw-bild.
        /// </summary>
        public static string RAW_IMAGE {
            get {
                return ResourceManager.GetString("RAW_IMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Samtliga tester har redan registrerats fullstandigt..
        /// </summary>
        public static string RC_ALL_TEST {
            get {
                return ResourceManager.GetString("RC_ALL_TEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registreringen ar komplett.
        /// </summary>
        public static string RC_COMPLETE {
            get {
                return ResourceManager.GetString("RC_COMPLETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Utvardering.
        /// </summary>
        public static string RC_EVAL {
            get {
                return ResourceManager.GetString("RC_EVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registreringen kunde inte lasas in..
        /// </summary>
        public static string RC_FAILED_LOADING {
            get {
                return ResourceManager.GetString("RC_FAILED_LOADING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registreringen kan inte detaljgranskas då den innehaller tester med olika fibertyper. Det horns inget step att dela dem i olika registreringar då Pass/Fail endast redovisas mot en viss fibertyp..
        /// </summary>
        public static string RC_FIBER_TYPE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("RC_FIBER_TYPE_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Denna registrering saknar ratt metadata.
        /// </summary>
        public static string RC_MISS_DATA {
            get {
                return ResourceManager.GetString("RC_MISS_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Instrumentgraenser ej registrerade.
        /// </summary>
        public static string RC_MISS_LENGTH {
            get {
                return ResourceManager.GetString("RC_MISS_LENGTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Begransningsvarde för insttrumentets stickprovsforlust saknas.
        /// </summary>
        public static string RC_MISS_LOSS {
            get {
                return ResourceManager.GetString("RC_MISS_LOSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Begransningsvarde för insttrumentets stickprovsforlust för den aktuella vaglangden saknas.
        /// </summary>
        public static string RC_MISS_LOSS_WL {
            get {
                return ResourceManager.GetString("RC_MISS_LOSS_WL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Fiberinformation kunde inte hittas.
        /// </summary>
        public static string RC_NO_DATA {
            get {
                return ResourceManager.GetString("RC_NO_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar För få testinformation för registreringen finns. Minst 2 aktiva ska finnas..
        /// </summary>
        public static string RC_NOT_ENOUGH {
            get {
                return ResourceManager.GetString("RC_NOT_ENOUGH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Denna funktion fungerar endast på registreringar med ett enda test..
        /// </summary>
        public static string RC_ONE_TEST {
            get {
                return ResourceManager.GetString("RC_ONE_TEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Referenskarakteristikerna stods inte för vald metod. (DLP+DL / Hypotetisk fiber).
        /// </summary>
        public static string RC_REF_METHOD_NOTSUPPORTED {
            get {
                return ResourceManager.GetString("RC_REF_METHOD_NOTSUPPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Valja test:  .
        /// </summary>
        public static string RC_SEL_TEST {
            get {
                return ResourceManager.GetString("RC_SEL_TEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registrering ar inte igangsatt.
        /// </summary>
        public static string RC_SELECT {
            get {
                return ResourceManager.GetString("RC_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Formatet på specdb:n är okänt i denna version av mmviewer.
        /// </summary>
        public static string RC_SPECDB_TOO_NEW {
            get {
                return ResourceManager.GetString("RC_SPECDB_TOO_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Testet är inte relevant..
        /// </summary>
        public static string RC_TST_NA {
            get {
                return ResourceManager.GetString("RC_TST_NA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Testning av aktuell registreringstyp stöds inte..
        /// </summary>
        public static string RC_TSTR_NOT_SUP {
            get {
                return ResourceManager.GetString("RC_TSTR_NOT_SUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Kalla 1310/1550, y/n ? .
        /// </summary>
        public static string RC_WHICH {
            get {
                return ResourceManager.GetString("RC_WHICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Tillåter omcertifiering med avväpning och ny registrering.
        /// </summary>
        public static string RE_CERT_DESC {
            get {
                return ResourceManager.GetString("RE_CERT_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Skrivskyddad.
        /// </summary>
        public static string READ_ONLY {
            get {
                return ResourceManager.GetString("READ_ONLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Denna registrering är låst. Spara som ny registrering för att få sätta ett nytt lösenord.
        /// </summary>
        public static string READ_ONLY_ERR {
            get {
                return ResourceManager.GetString("READ_ONLY_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Skrivskyddad:.
        /// </summary>
        public static string READ_ONLY2 {
            get {
                return ResourceManager.GetString("READ_ONLY2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Denna registrering är låst. Du kan ändra i den men neadvända funktioner som kräver att du äger den.
        /// </summary>
        public static string READ_ONLY3 {
            get {
                return ResourceManager.GetString("READ_ONLY3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Las Setups.
        /// </summary>
        public static string READ_SETUPS {
            get {
                return ResourceManager.GetString("READ_SETUPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Läser maskinvaust Lebel Style per pogo..
        /// </summary>
        public static string READING_POGO {
            get {
                return ResourceManager.GetString("READING_POGO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Lässer in befintlig grupp.
        /// </summary>
        public static string READING_REC_INFO {
            get {
                return ResourceManager.GetString("READING_REC_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Läser testerregister.
        /// </summary>
        public static string READING_TESTER {
            get {
                return ResourceManager.GetString("READING_TESTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Läser in testermetod..
        /// </summary>
        public static string READING_TESTER_REG_INFO {
            get {
                return ResourceManager.GetString("READING_TESTER_REG_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Kollar version.
        /// </summary>
        public static string READING_VER {
            get {
                return ResourceManager.GetString("READING_VER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Realtidsspar.
        /// </summary>
        public static string REALTIME_TRACE {
            get {
                return ResourceManager.GetString("REALTIME_TRACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Efter;.
        /// </summary>
        public static string REALTIME_TRACE1 {
            get {
                return ResourceManager.GetString("REALTIME_TRACE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Efter referenstagning.
        /// </summary>
        public static string REALTIME_TRACE2 {
            get {
                return ResourceManager.GetString("REALTIME_TRACE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Mottagande av komprimerad data....
        /// </summary>
        public static string RECEIVE_COMP {
            get {
                return ResourceManager.GetString("RECEIVE_COMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Hämtar händelser.
        /// </summary>
        public static string RECEIVE_EVENT {
            get {
                return ResourceManager.GetString("RECEIVE_EVENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Hämtar e¿ängd....
        /// </summary>
        public static string RECEIVE_FIBER_LEN {
            get {
                return ResourceManager.GetString("RECEIVE_FIBER_LEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Hamtar rapporter....
        /// </summary>
        public static string RECEIVE_TEST_REPORTS {
            get {
                return ResourceManager.GetString("RECEIVE_TEST_REPORTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Tar emot data.
        /// </summary>
        public static string RECEIVING_DATA {
            get {
                return ResourceManager.GetString("RECEIVING_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Certifiera.
        /// </summary>
        public static string RECERT {
            get {
                return ResourceManager.GetString("RECERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Omcertifieringen misslyckades. certifieringssträckan är för stor..
        /// </summary>
        public static string RECERT_TOO_BIG {
            get {
                return ResourceManager.GetString("RECERT_TOO_BIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Omcertifiera arrayen.
        /// </summary>
        public static string RECERTIFY_ARROYYO {
            get {
                return ResourceManager.GetString("RECERTIFY_ARROYYO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Post.
        /// </summary>
        public static string RECORD {
            get {
                return ResourceManager.GetString("RECORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Poster.
        /// </summary>
        public static string RECORDS {
            get {
                return ResourceManager.GetString("RECORDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registreringen kunde inte avkodas tillfullo. Posten kanske saknar den information som kravs för korrekt avkodning..
        /// </summary>
        public static string RECORDS_FAILED_TO_PARSE {
            get {
                return ResourceManager.GetString("RECORDS_FAILED_TO_PARSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registrering.
        /// </summary>
        public static string RECORDS_TO_IMPORT {
            get {
                return ResourceManager.GetString("RECORDS_TO_IMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registrering.
        /// </summary>
        public static string RECORDS_TO_MERGE {
            get {
                return ResourceManager.GetString("RECORDS_TO_MERGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rädda.
        /// </summary>
        public static string RECOVER {
            get {
                return ResourceManager.GetString("RECOVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Avkodning.
        /// </summary>
        public static string RECV {
            get {
                return ResourceManager.GetString("RECV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Vill du fylla på röret under avväpningen?. 
        /// </summary>
        public static string RECYCLE_ASK {
            get {
                return ResourceManager.GetString("RECYCLE_ASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Ref. spår:.
        /// </summary>
        public static string REF_TRACE_MODE {
            get {
                return ResourceManager.GetString("REF_TRACE_MODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Antal tester:.
        /// </summary>
        public static string TRC_TEST_COUNT {
            get {
                return ResourceManager.GetString("TRC_TEST_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Tid sedan senaste test:.
        /// </summary>
        public static string TIME_SINCE_LAST_TEST {
            get {
                return ResourceManager.GetString("TIME_SINCE_LAST_TEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Tid kvar:.
        /// </summary>
        public static string TIME_LEFT {
            get {
                return ResourceManager.GetString("TIME_LEFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Testriktning:  .
        /// </summary>
        public static string TEST_DIRECTION {
            get {
                return ResourceManager.GetString("TEST_DIRECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Referensdatum:.
        /// </summary>
        public static string REFERENCE_DATE {
            get {
                return ResourceManager.GetString("REFERENCE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Referensfiber.
        /// </summary>
        public static string REFERENCE_FIBER {
            get {
                return ResourceManager.GetString("REFERENCE_FIBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Referensmetod.
        /// </summary>
        public static string REFERENCE_METHOD {
            get {
                return ResourceManager.GetString("REFERENCE_METHOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Refenreskarakteristik:.
        /// </summary>
        public static string REFERENCE_PNT {
            get {
                return ResourceManager.GetString("REFERENCE_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Referensspar.
        /// </summary>
        public static string REFERENCE_TRACE {
            get {
                return ResourceManager.GetString("REFERENCE_TRACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Atergaende effekt.
        /// </summary>
        public static string REFLECT {
            get {
                return ResourceManager.GetString("REFLECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Total reflektans.
        /// </summary>
        public static string REFLECT_OVERALL {
            get {
                return ResourceManager.GetString("REFLECT_OVERALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Atergaendefel.
        /// </summary>
        public static string REFLECTANCE_SHORT {
            get {
                return ResourceManager.GetString("REFLECTANCE_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Atergaende effekt:.
        /// </summary>
        public static string REFLECTION {
            get {
                return ResourceManager.GetString("REFLECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Uppdatera.
        /// </summary>
        public static string REFRESH {
            get {
                return ResourceManager.GetString("REFRESH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Refwert:.
        /// </summary>
        public static string REFVAL {
            get {
                return ResourceManager.GetString("REFVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registreringskod:.
        /// </summary>
        public static string REG_CODE {
            get {
                return ResourceManager.GetString("REG_CODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Det har godkanda registreringsinformationen torde nu vara inlagd i din enhet. Starta om testaren och kontrollera att allt finns med under registreringsflikarna.
        /// </summary>
        public static string REG_INFO_RETRY_WRITE_SUCCESS {
            get {
                return ResourceManager.GetString("REG_INFO_RETRY_WRITE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Den godkanda registreringsinformationen är redan inlagd i din enhet.
        /// </summary>
        public static string REG_INFO_WRITE_ERROR {
            get {
                return ResourceManager.GetString("REG_INFO_WRITE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Enheten ar inte registrerad..
        /// </summary>
        public static string REG_SERVICE_ERR_NOT_REGD {
            get {
                return ResourceManager.GetString("REG_SERVICE_ERR_NOT_REGD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registreringstjänsten svarar inte. Se till att din internetanslutning \nfunkar och är korrekt konfigurerad och försök sedan igen..
        /// </summary>
        public static string REG_SERVICE_NOT_RESPOND_NOT_REGD {
            get {
                return ResourceManager.GetString("REG_SERVICE_NOT_RESPOND_NOT_REGD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registreringen ar uppdaterad.
        /// </summary>
        public static string REG_UP_TO_DATE {
            get {
                return ResourceManager.GetString("REG_UP_TO_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registrera.
        /// </summary>
        public static string REGISTER {
            get {
                return ResourceManager.GetString("REGISTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Vill du kanske registrera dig nu?. Detta ger dig möjlighet att ladda ned gratis uppdateringar av programvaran och ladda upp tester i molnet..
        /// </summary>
        public static string REGISTER_BENEFITS {
            get {
                return ResourceManager.GetString("REGISTER_BENEFITS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Vill du registrera dig?.
        /// </summary>
        public static string REGISTER_PROMPT {
            get {
                return ResourceManager.GetString("REGISTER_PROMPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registrerad.
        /// </summary>
        public static string REGISTERED {
            get {
                return ResourceManager.GetString("REGISTERED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registrering.
        /// </summary>
        public static string REGISTRATION {
            get {
                return ResourceManager.GetString("REGISTRATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Anvandare kan inte hittas..
        /// </summary>
        public static string REGISTRATION_ERR_USER_NOT_FOUND {
            get {
                return ResourceManager.GetString("REGISTRATION_ERR_USER_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registrering maste aktiveras frân PC-programmet..
        /// </summary>
        public static string REGISTRATION_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("REGISTRATION_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registreringstjänsten fick ej in korrekt data..
        /// </summary>
        public static string REGISTRATION_REQUEST_DATA_ERROR {
            get {
                return ResourceManager.GetString("REGISTRATION_REQUEST_DATA_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registreringstjänsten svarade inte korrekt..
        /// </summary>
        public static string REGISTRATION_RESPONSE_DATA_ERROR {
            get {
                return ResourceManager.GetString("REGISTRATION_RESPONSE_DATA_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registreringstjänsten svarar inte. Kontrollera din internetanslutning och försök sedan igen..
        /// </summary>
        public static string REGISTRATION_SERVICE_NOT_RESPOND {
            get {
                return ResourceManager.GetString("REGISTRATION_SERVICE_NOT_RESPOND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Registreringstjänsten fungerar inte. Försök igen senare..
        /// </summary>
        public static string REGISTRATION_SERVICE_PROBLEM {
            get {
                return ResourceManager.GetString("REGISTRATION_SERVICE_PROBLEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Ateröppna.
        /// </summary>
        public static string REINSTALL {
            get {
                return ResourceManager.GetString("REINSTALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat:.
        /// </summary>
        public static string REM_RESULTS_PNT {
            get {
                return ResourceManager.GetString("REM_RESULTS_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Kom ihåg senare.
        /// </summary>
        public static string REMIND_ME_LATER {
            get {
                return ResourceManager.GetString("REMIND_ME_LATER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Fjarradapter:.
        /// </summary>
        public static string REMOTE_ADPT {
            get {
                return ResourceManager.GetString("REMOTE_ADPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Fjarrkontroll.
        /// </summary>
        public static string REMOTE_CONTROL {
            get {
                return ResourceManager.GetString("REMOTE_CONTROL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Fjarrgraf.
        /// </summary>
        public static string REMOTE_GRAPH {
            get {
                return ResourceManager.GetString("REMOTE_GRAPH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Fjärr-Serienr:.
        /// </summary>
        public static string REMOTE_SN {
            get {
                return ResourceManager.GetString("REMOTE_SN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Overfor till centralenhet.
        /// </summary>
        public static string REMOTE_TO_MAIN {
            get {
                return ResourceManager.GetString("REMOTE_TO_MAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Ta bort.
        /// </summary>
        public static string REMOVE {
            get {
                return ResourceManager.GetString("REMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Ta bort den valda registreringen..
        /// </summary>
        public static string REMOVE_ACTIVE_FIBER {
            get {
                return ResourceManager.GetString("REMOVE_ACTIVE_FIBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Ta bort alla icke-referenser.
        /// </summary>
        public static string REMOVE_ALL_NONREF {
            get {
                return ResourceManager.GetString("REMOVE_ALL_NONREF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Ta bort från graf.
        /// </summary>
        public static string REMOVE_FROM_GRAPH {
            get {
                return ResourceManager.GetString("REMOVE_FROM_GRAPH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Vill du ta bort alla nu dolda (*.mmc) projektfiler?\nDu kan alltid importera dem igen genom att selectera>Import>Internal Project EEPROM Memory..
        /// </summary>
        public static string REMOVE_MMC {
            get {
                return ResourceManager.GetString("REMOVE_MMC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Vill du ta bort alla icke-aktiva registreringar, medsamma registreringsnamn?.
        /// </summary>
        public static string REMOVE_NONACTIVE_FIBERS {
            get {
                return ResourceManager.GetString("REMOVE_NONACTIVE_FIBERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Vill du ta bort alla icke-aktiva spar, med samma registreringsnamn?.
        /// </summary>
        public static string REMOVE_NONACTIVE_TRACES {
            get {
                return ResourceManager.GetString("REMOVE_NONACTIVE_TRACES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Ta bort spar...
        /// </summary>
        public static string REMOVE_TRACES {
            get {
                return ResourceManager.GetString("REMOVE_TRACES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Andra namn.
        /// </summary>
        public static string RENAME {
            get {
                return ResourceManager.GetString("RENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Inställning av teckenstorlek.
        /// </summary>
        public static string REP_FONT_SZ {
            get {
                return ResourceManager.GetString("REP_FONT_SZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Tilläggsnoteringar.
        /// </summary>
        public static string REP_NOTES {
            get {
                return ResourceManager.GetString("REP_NOTES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rapportegenskaper:.
        /// </summary>
        public static string REP_PROP_DOTS {
            get {
                return ResourceManager.GetString("REP_PROP_DOTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rapport med.
        /// </summary>
        public static string REP_WITH {
            get {
                return ResourceManager.GetString("REP_WITH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Ersätt.
        /// </summary>
        public static string REPLACE {
            get {
                return ResourceManager.GetString("REPLACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Ersätt allt.
        /// </summary>
        public static string REPLACE_ALL {
            get {
                return ResourceManager.GetString("REPLACE_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Strängen som skulle användas som ersättning överskrider en teckenbegränsning ({0} tecken) för detta fält ;[\n\n50Mtrs/FF-SM-0021-5/SMU/1274.4nm/Row 1/Col 2].
        /// </summary>
        public static string REPLACE_TOO_LONG {
            get {
                return ResourceManager.GetString("REPLACE_TOO_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rapport.
        /// </summary>
        public static string REPORT {
            get {
                return ResourceManager.GetString("REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Kabel-id:.
        /// </summary>
        public static string REPORT_CABLE_ID_LABEL {
            get {
                return ResourceManager.GetString("REPORT_CABLE_ID_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Format på rapport.
        /// </summary>
        public static string REPORT_FMT {
            get {
                return ResourceManager.GetString("REPORT_FMT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Format på rapport (alla tester).
        /// </summary>
        public static string REPORT_FMT_ALL {
            get {
                return ResourceManager.GetString("REPORT_FMT_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rapportformat: Arbetsbladet.
        /// </summary>
        public static string REPORT_FMT_WST {
            get {
                return ResourceManager.GetString("REPORT_FMT_WST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rapport:.
        /// </summary>
        public static string REPORT_IND {
            get {
                return ResourceManager.GetString("REPORT_IND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rapporten får ej plats på en sida...
        /// </summary>
        public static string REPORT_NOT_FIT {
            get {
                return ResourceManager.GetString("REPORT_NOT_FIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rapportalternativ.
        /// </summary>
        public static string REPORT_OPTIONS {
            get {
                return ResourceManager.GetString("REPORT_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rapportsida misslyckades..
        /// </summary>
        public static string REPORT_PAGE_FAIL {
            get {
                return ResourceManager.GetString("REPORT_PAGE_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Delrapportsida  misslyckades..
        /// </summary>
        public static string REPORT_PAGE_PART_FAIL {
            get {
                return ResourceManager.GetString("REPORT_PAGE_PART_FAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rapportegenskaper.
        /// </summary>
        public static string REPORT_PROP {
            get {
                return ResourceManager.GetString("REPORT_PROP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Visa rapport.
        /// </summary>
        public static string REPORT_SHOW {
            get {
                return ResourceManager.GetString("REPORT_SHOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rapporter.
        /// </summary>
        public static string REPORTS {
            get {
                return ResourceManager.GetString("REPORTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rapporter på plats på mätaren.
        /// </summary>
        public static string REPORTS_ON_DSP {
            get {
                return ResourceManager.GetString("REPORTS_ON_DSP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Brief error types not understood.
        /// </summary>
        public static string RES_BRIEF_ERR {
            get {
                return ResourceManager.GetString("RES_BRIEF_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Dessa kriterier modifierar rejektionsbeslut enligt vald standard (detta kräver specdb-registreringen från testaren eller från webben).
        /// </summary>
        public static string RES_CHOICE_PNT {
            get {
                return ResourceManager.GetString("RES_CHOICE_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Ett problem uppstod.  \nOgiltigt eller of&#246rändrat metadata..
        /// </summary>
        public static string RES_METADATA_PROBLEM {
            get {
                return ResourceManager.GetString("RES_METADATA_PROBLEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Lagringsuppdateringar placerad som:  \n{0}..
        /// </summary>
        public static string RES_STORE_LOC {
            get {
                return ResourceManager.GetString("RES_STORE_LOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Upplösning:.
        /// </summary>
        public static string RESOLUTION {
            get {
                return ResourceManager.GetString("RESOLUTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Aterställ.
        /// </summary>
        public static string RESTORE {
            get {
                return ResourceManager.GetString("RESTORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Aterställ alla.
        /// </summary>
        public static string RESTORE_ALL {
            get {
                return ResourceManager.GetString("RESTORE_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Aterstall maskinvarulogotypen..
        /// </summary>
        public static string RESTORE_LOGO {
            get {
                return ResourceManager.GetString("RESTORE_LOGO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat:.
        /// </summary>
        public static string RESULT_PNT {
            get {
                return ResourceManager.GetString("RESULT_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat.
        /// </summary>
        public static string RESULTS {
            get {
                return ResourceManager.GetString("RESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Vand.
        /// </summary>
        public static string REVERSED {
            get {
                return ResourceManager.GetString("REVERSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Aterställ.
        /// </summary>
        public static string REVERT {
            get {
                return ResourceManager.GetString("REVERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Återställ sammanslagningspåverkade händelser.
        /// </summary>
        public static string REVERT_ASK {
            get {
                return ResourceManager.GetString("REVERT_ASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Aterställ typ.
        /// </summary>
        public static string REVERT_EVENT_TYPE {
            get {
                return ResourceManager.GetString("REVERT_EVENT_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Trapp.
        /// </summary>
        public static string RIGHT {
            get {
                return ResourceManager.GetString("RIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar RInfo:.
        /// </summary>
        public static string RINFO {
            get {
                return ResourceManager.GetString("RINFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Den ordnade informationen ar okand..
        /// </summary>
        public static string RJ45_PIN_LABEL {
            get {
                return ResourceManager.GetString("RJ45_PIN_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat.
        /// </summary>
        public static string RL_CHOICE_PNT {
            get {
                return ResourceManager.GetString("RL_CHOICE_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat:  (dB).
        /// </summary>
        public static string RL_PARENS_DB_PNT {
            get {
                return ResourceManager.GetString("RL_PARENS_DB_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Redovisning av returförlust.
        /// </summary>
        public static string RL_TITLE {
            get {
                return ResourceManager.GetString("RL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat.
        /// </summary>
        public static string RLR_CHOICE_PNT {
            get {
                return ResourceManager.GetString("RLR_CHOICE_PNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Resultat:  (dB).
        /// </summary>
        public static string RLR_PARENS_DB {
            get {
                return ResourceManager.GetString("RLR_PARENS_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar RM:.
        /// </summary>
        public static string RM {
            get {
                return ResourceManager.GetString("RM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Inkvartering:.
        /// </summary>
        public static string ROOM {
            get {
                return ResourceManager.GetString("ROOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Kollidera kategorin med en annan..
        /// </summary>
        public static string ROOM_ID {
            get {
                return ResourceManager.GetString("ROOM_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rumnum:.
        /// </summary>
        public static string ROOM_NUM {
            get {
                return ResourceManager.GetString("ROOM_NUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Lokalinformation.
        /// </summary>
        public static string ROOM_PROP {
            get {
                return ResourceManager.GetString("ROOM_PROP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Rad:.
        /// </summary>
        public static string ROW {
            get {
                return ResourceManager.GetString("ROW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Omloppstid.
        /// </summary>
        public static string RTT {
            get {
                return ResourceManager.GetString("RTT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Spara.
        /// </summary>
        public static string SAVE {
            get {
                return ResourceManager.GetString("SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Med ref. 1300 vid Belcore-spar.
        /// </summary>
        public static string SAVE_1300_BELCORE {
            get {
                return ResourceManager.GetString("SAVE_1300_BELCORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Spara ref-spar med...
        /// </summary>
        public static string ST_REF {
            get {
                return ResourceManager.GetString("ST_REF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Med ref. 1310 vid Belcore-spar.
        /// </summary>
        public static string SAVE_1310_BELCORE {
            get {
                return ResourceManager.GetString("SAVE_1310_BELCORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Med ref. 1550 vid Belcore-spar.
        /// </summary>
        public static string SAVE_1550_BELCORE {
            get {
                return ResourceManager.GetString("SAVE_1550_BELCORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Med ref. 850 vid Belcore-spar.
        /// </summary>
        public static string SAVE_850_BELCORE {
            get {
                return ResourceManager.GetString("SAVE_850_BELCORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Spara som tillverkarspecifik CSV-fil.
        /// </summary>
        public static string SAVE_AS_CSV {
            get {
                return ResourceManager.GetString("SAVE_AS_CSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Vill du spara ändringarna innan du lämnar programmet?.
        /// </summary>
        public static string SAVE_ASK {
            get {
                return ResourceManager.GetString("SAVE_ASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Spara skärmen som Belcore-spärrfil.
        /// </summary>
        public static string SAVE_BELCORE {
            get {
                return ResourceManager.GetString("SAVE_BELCORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Spara varje sida som fil PDF.
        /// </summary>
        public static string SAVE_EACH_PDF {
            get {
                return ResourceManager.GetString("SAVE_EACH_PDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Spara skärm image som.
        /// </summary>
        public static string SAVE_IMG_AS {
            get {
                return ResourceManager.GetString("SAVE_IMG_AS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Spara setup.
        /// </summary>
        public static string SAVE_SETTINGS {
            get {
                return ResourceManager.GetString("SAVE_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Spara testförteckning som.
        /// </summary>
        public static string SAVE_SUM_LIST_AS {
            get {
                return ResourceManager.GetString("SAVE_SUM_LIST_AS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Spara testdata som.
        /// </summary>
        public static string SAVE_TEST_DATA_AS {
            get {
                return ResourceManager.GetString("SAVE_TEST_DATA_AS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Spara testrapport som.
        /// </summary>
        public static string SAVE_TEST_REPORT_AS {
            get {
                return ResourceManager.GetString("SAVE_TEST_REPORT_AS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Skalningsringar.
        /// </summary>
        public static string SCALE_RINGS {
            get {
                return ResourceManager.GetString("SCALE_RINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar ScanLink DAT file.
        /// </summary>
        public static string SCANLINK_DAT_FILE {
            get {
                return ResourceManager.GetString("SCANLINK_DAT_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Repor och repade.
        /// </summary>
        public static string SCRATCHES {
            get {
                return ResourceManager.GetString("SCRATCHES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Skärmexport.
        /// </summary>
        public static string SCREENDUMP {
            get {
                return ResourceManager.GetString("SCREENDUMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Screendump av.
        /// </summary>
        public static string SCREENDUMP_OF {
            get {
                return ResourceManager.GetString("SCREENDUMP_OF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Screendump kopierad till filen.
        ///Destination Copied to.
        /// </summary>
        public static string SCREENDUMP_TFS {
            get {
                return ResourceManager.GetString("SCREENDUMP_TFS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Screendump kopierad till USB-minne.
        /// </summary>
        public static string SCREENDUMP_ULU {
            get {
                return ResourceManager.GetString("SCREENDUMP_ULU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Söker....
        /// </summary>
        public static string SEARCHING {
            get {
                return ResourceManager.GetString("SEARCHING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Söker i mappen.
        /// </summary>
        public static string SEARCHING_FOLDER {
            get {
                return ResourceManager.GetString("SEARCHING_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Söker efter kopior.
        /// </summary>
        public static string SEARCHING_FOR_COPIES {
            get {
                return ResourceManager.GetString("SEARCHING_FOR_COPIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Soker efter en lokaliserad strang som liknar Söker efter enheter....
        /// </summary>
        public static string SEARCHING_FOR_DEVICE {
            get {
                return ResourceManager.GetString("SEARCHING_FOR_DEVICE", resourceCulture);
            }
        }
    }
}
