// This file contains the functionality for reading the values from configuration XML file 

namespace RenreTix
{
    #region "NameSpace"

    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Xml;
    using RenreTix.Utilities;

    #endregion

    /// <summary>
    /// Walks the configuration XML once with a forward-only reader. Whenever it reaches a known
    /// section's start tag, it hands the reader to a per-section helper that consumes nodes up to
    /// that section's end tag and stores what it collected on the GlobalSettingsProvider. The
    /// collections and read-once flags are instance fields, so an instance is meant for a single
    /// pass: on a second call every flag is already set and no section is read again.
    /// </summary>
    public class ReadConfigXMLDataHelper
    {
        #region Private variables
        /// <summary>
        /// Response status code table. Each child element's first attribute is the key and its
        /// second attribute is the value; a repeated key makes Dictionary.Add throw.
        /// </summary>
        private readonly Dictionary<string, string> _responseCodes = new Dictionary<string, string>();
        /// <summary>
        /// Language table, filled like the response codes from the first two attributes of each
        /// child of the LocalizedLanguages section.
        /// </summary>
        private readonly Dictionary<string, string> _cultureInfo = new Dictionary<string, string>();
        /// <summary>
        /// One inner list per printer element, holding all of that element's attribute values in
        /// document order.
        /// </summary>
        private readonly List<List<string>> _printersData = new List<List<string>>();
        /// <summary>
        /// Not readonly because both network security helpers replace it with a fresh list before
        /// filling it, so the personal and enterprise properties each receive their own list
        /// instead of one list holding both sections.
        /// </summary>
        private List<string> _networkSecurityList = new List<string>();
        private readonly List<string> _bluetoothModesList = new List<string>();
        /// <summary>
        /// Holds the element names of those authentication types whose first attribute equals
        /// Constants.TrueString.
        /// </summary>
        private readonly List<string> _enterpriseAuthenticationTypesList = new List<string>();
        /// <summary>
        /// Each EAP dictionary from here down serves one method section and maps a child element's
        /// name to that element's first attribute value, so element names must be unique within a
        /// section.
        /// </summary>
        private readonly Dictionary<string, string> _eaptlsList = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _eapttlspapList = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _eapttlschapList = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _eapttlsmschapv2List = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _eappeapgtcList = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _eappeapmschapv2List = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _eappeaptlsList = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _eapfastpacList = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _eapfasttlsList = new Dictionary<string, string>();

        /// <summary>
        /// One flag per section, set right after the section is handled. A later node with the same
        /// name, such as an end tag the main loop sees or a repeated section, is then ignored. The
        /// flags are never cleared.
        /// </summary>
        private bool _isReadCulture;
        private bool _isReadSimulatorMode;
        private bool _isReadResponseCodes;
        private bool _isReadEnterpriseNetworkSecurity;
        private bool _isReadPersonalNetworkSecurity;
        private bool _isReadEnterpriseAuthenticationTypes;
        private bool _isReadPrintersList;
        private bool _isReadEAPTTLSPAP;
        private bool _isReadEAPTLS;
        private bool _isReadEAPTTLSCHAP;
        private bool _isReadEAPTTLSMSCHAPV2;
        private bool _isReadEAPPEAPGTC;
        private bool _isReadEAPPEAPMSCHAPV2;
        private bool _isReadEAPPEAPTLS;
        private bool _isReadEAPFASTPAC;
        private bool _isReadEAPFASTTLS;
        private bool _isReadBluetoothModes;
        private bool _isReadWiFiDirectIPAddress;
        #endregion

        /// <summary>
        /// This method will read the GARNOTIX_Config XML file and 
        /// then adds the data to Global Settings Provider
        /// </summary>
        /// <param name="globalSettingsProvider">Instance of Global_Settings_Provider</param>
        /// <returns>Specified Global_Settings_Provider Data</returns>
        internal GlobalSettingsProvider WriteGlobalSettingsProvider(GlobalSettingsProvider globalSettingsProvider)
        {
            // Any exception from loading, reading or a helper's argument check reaches the catch
            // below. It is logged, later sections are not read, and the provider is returned with
            // whatever was set before the failure.
            try
            {
                // The DOM copy serves only the WiFiDirectIPAddress lookup; every other value comes
                // from the streaming reader.
                XmlDocument doc = new XmlDocument();

                // Chooses the folder prefix placed between the application directory and the file
                // names. When ApplicationDir does not end with Constants.BackSlashInstallerOnly,
                // the shared prefix is replaced. This writes a static field, so the new prefix
                // stays in effect for any other code that reads Constants.BackSlashPreRequisites.
                if (!Constants.ApplicationDir.EndsWith(Constants.BackSlashInstallerOnly))
                {

                    Constants.BackSlashPreRequisites = Constants.BACKSLASHInstallerPreRequisites;
                }

                // Both paths are plain string concatenations stored in static Constants fields;
                // only the config path is used in this method.
                Constants.Xmlfilepath = Constants.ApplicationDir + Constants.BackSlashPreRequisites + Constants.ConfigXMLFilePath;
                Constants.SimulatorXmlfilepath = Constants.ApplicationDir + Constants.BackSlashPreRequisites + Constants.SimulatorXMLFilePath;

                // Logged before the load so the log shows which path was attempted if the load
                // below throws.
                GARNOTIXLog.WriteLogMsg(Constants.Xmlfilepath);

                // Throws if the file is missing or is not well-formed XML, which skips all section
                // reading through the catch.
                doc.Load(Constants.Xmlfilepath); // loads the XML config file

                // to read the items from xml file
                using XmlTextReader textReader = new XmlTextReader(Constants.Xmlfilepath);

                // Each Read advances one node: element, end tag, whitespace or comment. Helpers
                // advance this same reader, so when one returns the reader sits on that section's
                // end tag, and the next Read here moves past it.
                while (textReader.Read())
                {
                    // Name matches both start and end tags of an element; the flag makes only the
                    // first match count, which is normally the start tag.
                    if (textReader.Name == "LocalizedLanguages" && _isReadCulture == false)
                    {
                        this.ReadLanguageCulture(textReader, globalSettingsProvider);
                        this._isReadCulture = true;
                    }

                    // Unlike the list sections, the simulator mode comes from the attributes of
                    // the SimulatorMode element itself, and the helper does not advance the
                    // reader.
                    if (textReader.Name == "SimulatorMode" && _isReadSimulatorMode == false)
                    {
                        this.ReadSimulatorMode(textReader, globalSettingsProvider);
                        _isReadSimulatorMode = true;
                    }

                    // The response code table must be complete before anything reads ResponseCodes
                    // from the provider; if this section is absent the property is never assigned
                    // here.
                    if (textReader.Name == "ResponseStatusCodes" && _isReadResponseCodes == false)
                    {
                        this.ReadResponseCodes(textReader, globalSettingsProvider);
                        _isReadResponseCodes = true;
                    }

                    // The literal "PersonalNetorkSecurity" must match the element name in the file
                    // character for character. The helper uses the same literal to find the end
                    // tag, so both places have to agree.
                    if (textReader.Name == "PersonalNetorkSecurity" && _isReadPersonalNetworkSecurity == false)
                    {
                        this.ReadPersonalNetworkSecurity(textReader, globalSettingsProvider);
                        _isReadPersonalNetworkSecurity = true;
                    }

                    // Same literal-matching rule as the personal section, with
                    // "EnterpriseNetorkSecurity".
                    if (textReader.Name == "EnterpriseNetorkSecurity" && _isReadEnterpriseNetworkSecurity == false)
                    {
                        this.ReadEnterpriseNetworkSecurity(textReader, globalSettingsProvider);
                        _isReadEnterpriseNetworkSecurity = true;
                    }

                    if (textReader.Name == "BluetoothModes" && _isReadBluetoothModes == false)
                    {
                        this.ReadBluetoothsModes(textReader, globalSettingsProvider);
                        _isReadBluetoothModes = true;
                    }

                    // Taken from the DOM rather than the reader: the first WiFiDirectIPAddress
                    // element anywhere in the document supplies the value, and the reader is not
                    // advanced.
                    if (textReader.Name == "WiFiDirectIPAddress" && _isReadWiFiDirectIPAddress == false)
                    {
                        XmlNodeList nodeList = doc.GetElementsByTagName("WiFiDirectIPAddress");

                        // If the element has no Value attribute, the indexer yields null and
                        // reading .Value throws, which ends the whole read through the outer
                        // catch.
                        if (nodeList[0].Attributes != null)
                        {
                            globalSettingsProvider.WiFiDirectIPAddress = IPAddress.Parse(nodeList[0].Attributes["Value"].Value);
                        }
                        else
                        {
                            globalSettingsProvider.WiFiDirectIPAddress = null;
                        }

                        _isReadWiFiDirectIPAddress = true;
                    }

                    // This helper filters entries by attribute value; the other list helpers keep
                    // every attribute-bearing child.
                    if (textReader.Name == "EnterpriseAuthenticationTypes" && _isReadEnterpriseAuthenticationTypes == false)
                    {
                        this.ReadEnterpriseAuthenticationTypes(textReader, globalSettingsProvider);
                        _isReadEnterpriseAuthenticationTypes = true;
                    }

                    // The nine EAP sections from here on share one pattern: each fills its own
                    // dictionary keyed by child element name, so the same element name may appear
                    // in different sections without clashing.
                    if (textReader.Name == "EAP-TLS" && _isReadEAPTLS == false)
                    {
                        this.ReadEAPTLS(textReader, globalSettingsProvider);
                        _isReadEAPTLS = true;
                    }

                    if (textReader.Name == "EAP-TTLS-PAP" && _isReadEAPTTLSPAP == false)
                    {
                        this.ReadEAPTTLSPAP(textReader, globalSettingsProvider);
                        _isReadEAPTTLSPAP = true;
                    }

                    if (textReader.Name == "EAP-TTLS-CHAP" && _isReadEAPTTLSCHAP == false)
                    {
                        this.ReadEAPTTLSCHAP(textReader, globalSettingsProvider);
                        _isReadEAPTTLSCHAP = true;
                    }

                    if (textReader.Name == "EAP-TTLS-MS-CHAP-V2" && _isReadEAPTTLSMSCHAPV2 == false)
                    {
                        this.ReadEAPTTLSMSCHAPV2(textReader, globalSettingsProvider);
                        _isReadEAPTTLSMSCHAPV2 = true;
                    }

                    if (textReader.Name == "EAP-PEAP-GTC" && _isReadEAPPEAPGTC == false)
                    {
                        this.ReadEAPPEAPGTC(textReader, globalSettingsProvider);
                        _isReadEAPPEAPGTC = true;
                    }

                    if (textReader.Name == "EAP-PEAP-MS-CHAP-V2" && _isReadEAPPEAPMSCHAPV2 == false)
                    {
                        this.ReadEAPPEAPMSCHAPV2(textReader, globalSettingsProvider);
                        _isReadEAPPEAPMSCHAPV2 = true;
                    }

                    if (textReader.Name == "EAP-PEAP-TLS" && _isReadEAPPEAPTLS == false)
                    {
                        this.ReadEAPPEAPTLS(textReader, globalSettingsProvider);
                        _isReadEAPPEAPTLS = true;
                    }

                    if (textReader.Name == "EAP-FAST-PAC" && _isReadEAPFASTPAC == false)
                    {
                        this.ReadEAPFASTPAC(textReader, globalSettingsProvider);
                        _isReadEAPFASTPAC = true;
                    }

                    if (textReader.Name == "EAP-FAST-TLS" && _isReadEAPFASTTLS == false)
                    {
                        this.ReadEAPFASTTLS(textReader, globalSettingsProvider);
                        _isReadEAPFASTTLS = true;
                    }

                    // Printers are read last in this chain, but the order of these checks does not
                    // matter; sections are handled in whatever order they appear in the file.
                    if (textReader.Name == "PrintersList" && _isReadPrintersList == false)
                    {
                        this.ReadPrintersList(textReader, globalSettingsProvider);
                        _isReadPrintersList = true;
                    }

                }

            }
            catch (Exception exception)
            {
                // Logs and swallows the exception, so the returned provider alone does not show
                // whether reading finished.
                GARNOTIXLog.WriteErrorLog(exception);
            }

            // Returns the same instance that was passed in, filled in place.
            return globalSettingsProvider;
        }


        /// <summary>
        /// Reads the bluetooth modes from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadBluetoothsModes(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {
            // This check sits outside the try, so the ArgumentNullException escapes to
            // WriteGlobalSettingsProvider, whose catch logs it and stops the whole read.
            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {
                // Stops at the first node named BluetoothModes after the start tag, normally the
                // section's end tag, or when Read returns false at end of file. The section
                // therefore needs a separate end tag; written as an empty element, the loop would
                // run on through the rest of the file.
                while (textReader.Read() && textReader.Name != "BluetoothModes")
                {
                    // Whitespace, comments and end tags have no attributes and are skipped. A
                    // child with attributes a="x" b="y" adds only "x".
                    if (textReader.HasAttributes)
                    {
                        _bluetoothModesList.Add(textReader.GetAttribute(0));
                    }
                }

                // Assigned only after the loop completes; an exception inside leaves
                // BluetoothModes unset on the provider.
                globalSettingsProvider.BluetoothModes = _bluetoothModesList;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Reads the eapfast pac from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadEAPFASTPAC(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {

            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {

                // Because the helpers share one reader, this loop must stop on the end tag and not
                // beyond it, or the main loop would miss the node that follows.
                while (textReader.Read() && textReader.Name != "EAP-FAST-PAC")
                {
                    if (textReader.HasAttributes)
                    {
                        // A child such as <Item A="1" B="2"/> stores "Item" mapped to "1". A
                        // repeated child name makes Add throw ArgumentException: the catch logs
                        // it, the property stays unassigned, and the main loop resumes from the
                        // middle of the section.
                        _eapfastpacList.Add(textReader.Name, textReader.GetAttribute(0));
                    }
                }

                globalSettingsProvider.EAPFASTPACList = _eapfastpacList;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Reads the eapfast tls from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadEAPFASTTLS(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {
            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {
                while (textReader.Read() && textReader.Name != "EAP-FAST-TLS")
                {
                    if (textReader.HasAttributes)
                    {
                        _eapfasttlsList.Add(textReader.Name, textReader.GetAttribute(0));
                    }
                }

                // Assigned only after every child was added, so a failure part way through leaves
                // EAPFASTTLSList unassigned rather than partly filled.
                globalSettingsProvider.EAPFASTTLSList = _eapfasttlsList;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Reads the eppap tls from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadEAPPEAPTLS(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {

            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {
                // A nested element that is itself named EAP-PEAP-TLS would end this loop early,
                // because only the name is compared.
                while (textReader.Read() && textReader.Name != "EAP-PEAP-TLS")
                {
                    if (textReader.HasAttributes)
                    {
                        _eappeaptlsList.Add(textReader.Name, textReader.GetAttribute(0));
                    }
                }

                globalSettingsProvider.EAPPEAPTLSList = _eappeaptlsList;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Reads the eapppap mschapv2 from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadEAPPEAPMSCHAPV2(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {

            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {
                // The node type is not checked, so whichever node first carries the name
                // "EAP-PEAP-MS-CHAP-V2" ends the section.
                while (textReader.Read() && textReader.Name != "EAP-PEAP-MS-CHAP-V2")
                {
                    if (textReader.HasAttributes)
                    {
                        _eappeapmschapv2List.Add(textReader.Name, textReader.GetAttribute(0));
                    }
                }

                globalSettingsProvider.EAPPEAPMSCHAPV2List = _eappeapmschapv2List;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Reads the eapppap from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadEAPPEAPGTC(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {

            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {

                while (textReader.Read() && textReader.Name != "EAP-PEAP-GTC")
                {
                    if (textReader.HasAttributes)
                    {
                        // A child element with several attributes still contributes only its first
                        // one; the rest are ignored.
                        _eappeapgtcList.Add(textReader.Name, textReader.GetAttribute(0));
                    }
                }

                globalSettingsProvider.EAPPEAPGTCList = _eappeapgtcList;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Reads the eapttlschap from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadEAPTTLSCHAP(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {

            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {

                while (textReader.Read() && textReader.Name != "EAP-TTLS-CHAP")
                {
                    if (textReader.HasAttributes)
                    {
                        // GetAttribute(0) is positional, not by name, so the attribute order in
                        // the file decides which value is stored.
                        _eapttlschapList.Add(textReader.Name, textReader.GetAttribute(0));
                    }
                }

                globalSettingsProvider.EAPTTLSCHAPList = _eapttlschapList;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Reads the eapttlsmschapv2 from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadEAPTTLSMSCHAPV2(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {

            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {

                // The reader compares names case-sensitively, so the end tag must match
                // "EAP-TTLS-MS-CHAP-V2" exactly to end the loop.
                while (textReader.Read() && textReader.Name != "EAP-TTLS-MS-CHAP-V2")
                {

                    if (textReader.HasAttributes)
                    {
                        _eapttlsmschapv2List.Add(textReader.Name, textReader.GetAttribute(0));
                    }
                }

                globalSettingsProvider.EAPTTLSMSCHAPV2List = _eapttlsmschapv2List;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Reads the eapttlspap from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadEAPTTLSPAP(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {

            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {
                while (textReader.Read() && textReader.Name != "EAP-TTLS-PAP")
                {
                    if (textReader.HasAttributes)
                    {
                        // Example: <Server Value="abc"/> inside this section stores "Server"
                        // mapped to "abc".
                        _eapttlspapList.Add(textReader.Name, textReader.GetAttribute(0));
                    }
                }

                globalSettingsProvider.EAPTTLSPAPList = _eapttlspapList;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Reads the eaptls from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadEAPTLS(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {

            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {

                while (textReader.Read() && textReader.Name != "EAP-TLS")
                {
                    if (textReader.HasAttributes)
                    {
                        // Keys are element local names as written, including any prefix, because
                        // Name returns the qualified name.
                        _eaptlsList.Add(textReader.Name, textReader.GetAttribute(0));
                    }
                }

                globalSettingsProvider.EAPTLSList = _eaptlsList;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }
        /// <summary>
        /// Reads the Enterprise Authentication Type from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadEnterpriseAuthenticationTypes(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {
            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {
                while (textReader.Read() && textReader.Name != "EnterpriseAuthenticationTypes")
                {
                    if (textReader.HasAttributes)
                    {
                        // The == comparison is ordinal and case-sensitive, so only attribute text
                        // identical to Constants.TrueString includes the type; any other text,
                        // including a different letter case, leaves it out.
                        if (textReader.GetAttribute(0) == Constants.TrueString)
                        {
                            // The element's name is stored, not its attribute value, so the list
                            // holds type names.
                            _enterpriseAuthenticationTypesList.Add(textReader.Name);
                        }
                    }
                }

                globalSettingsProvider.EnterpriseAuthenticationTypesList = _enterpriseAuthenticationTypesList;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Read the personal network security options
        /// </summary>
        /// <param name="textReader">checks the reader</param>
        /// <param name="globalSettingsProvider">checks the parameter for setting</param>
        private void ReadPersonalNetworkSecurity(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {
            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {
                // A fresh list here keeps the personal entries apart from any list already handed
                // to the provider by the enterprise helper.
                _networkSecurityList = new List<string>();

                while (textReader.Read() && textReader.Name != "PersonalNetorkSecurity")
                {
                    if (textReader.HasAttributes)
                    {
                        // Each child contributes its first attribute's value, in document order.
                        _networkSecurityList.Add(textReader.GetAttribute(0));
                    }
                }

                globalSettingsProvider.PersonalNetworkSecurityList = _networkSecurityList;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Read the enterprise network security options
        /// </summary>
        /// <param name="textReader">Checks the text reader</param>
        /// <param name="globalSettingsProvider">Checks the paramter for setting</param>
        private void ReadEnterpriseNetworkSecurity(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {
            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            // Created before the try, unlike in the personal helper; either way
            // EnterpriseNetworkSecurityList receives a list distinct from
            // PersonalNetworkSecurityList.
            _networkSecurityList = new List<string>();

            try
            {
                while (textReader.Read() && textReader.Name != "EnterpriseNetorkSecurity")
                {
                    if (textReader.HasAttributes)
                    {
                        _networkSecurityList.Add(textReader.GetAttribute(0));
                    }
                }

                globalSettingsProvider.EnterpriseNetworkSecurityList = _networkSecurityList;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Reads the Printers list from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadPrintersList(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {

            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {
                while (textReader.Read() && textReader.Name != "PrintersList")
                {
                    if (textReader.HasAttributes)
                    {
                        // A new list per element keeps each printer's values separate from the
                        // others.
                        var printersData = new List<string>();

                        // Copies all attribute values by position; an element with three
                        // attributes yields a list of three strings in file order.
                        for (int i = 0; i < textReader.AttributeCount; i++)
                        {
                            printersData.Add(textReader.GetAttribute(i));
                        }

                        // Only lists with at least one value are added to the printer table.
                        if (printersData.Count != 0)
                        {
                            _printersData.Add(printersData);
                        }
                    }
                }

                // The published table holds one entry per attribute-bearing element in the
                // section, in file order.
                globalSettingsProvider.PrintersData = _printersData;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Reads the Response Codes from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadResponseCodes(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {

            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {

                // Every attribute-bearing element inside the section is treated as a code entry,
                // whatever its element name.
                while (textReader.Read() && textReader.Name != "ResponseStatusCodes")
                {
                    if (textReader.HasAttributes)
                    {
                        {
                            // Needs at least two attributes. An element with only one makes
                            // GetAttribute(1) throw ArgumentOutOfRangeException, and then
                            // ResponseCodes is not assigned. A repeated first attribute throws in
                            // the same way.
                            _responseCodes.Add(textReader.GetAttribute(0), textReader.GetAttribute(1));
                        }
                    }
                }

                globalSettingsProvider.ResponseCodes = _responseCodes;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Reads the Simulator Mode from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadSimulatorMode(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {
            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            try
            {
                // The reader is on the SimulatorMode start tag; with no attributes,
                // IsSimulatorModeOn keeps whatever value it already had.
                if (textReader.HasAttributes)
                {
                    // If the first attribute's text equals Constants.Zero.ToString(), the mode is
                    // off; any other text turns it on.
                    globalSettingsProvider.IsSimulatorModeOn = textReader.GetAttribute(0) != Constants.Zero.ToString();
                }
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        /// Reads the Language Culture info from the GARNOTIX_Config XMl file section.
        /// </summary>
        /// <param name="textReader">Instance of Text reader</param>
        /// <param name="globalSettingsProvider">Instance of Global Settings Provider</param>
        private void ReadLanguageCulture(XmlTextReader textReader, GlobalSettingsProvider globalSettingsProvider)
        {

            if (textReader == null)
            {
                throw new ArgumentNullException("textReader");
            }

            int languageCount = 0;

            try
            {
                // Same end-tag rule as the other sections; the loop stops on the node named
                // LocalizedLanguages.
                while (textReader.Read() && textReader.Name != "LocalizedLanguages")
                {
                    if (textReader.HasAttributes)
                    {
                        // Key from the first attribute, value from the second. Fewer than two
                        // attributes or a repeated key throws, and LanguagesCultureInfo is then
                        // not assigned.
                        _cultureInfo.Add(textReader.GetAttribute(0), textReader.GetAttribute(1));
                        languageCount++;
                    }
                }

                globalSettingsProvider.LanguagesCultureInfo = _cultureInfo;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }
    }
}
