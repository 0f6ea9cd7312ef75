/*
 * Checks a Wi-Fi passkey against the security type chosen for a network and returns whether it is
 * acceptable, recording side results in GARNOTIXDataProvider's shared state. WEP keys are judged
 * by length, and keys of a hex length must also match a hex pattern. WPA keys must fall within a
 * length range and match a pattern, while a type containing None is accepted without looking at
 * the passkey. Along the way it records whether a WEP key is hex or text and which WEP strength it
 * implies, and it rewrites the WEPSpace security names in the selected network entry. Exceptions
 * are logged and produce a false result.
 */
using RenreTix.Utilities;
using System;
using System.Text.RegularExpressions;

namespace RenreTix
{
    public class GARNOTIXWiFiSecurityValidator
    {
        /// <summary>
        /// Security values that match no branch return false. A null security throws at Contains
        /// inside the try and ends as false after logging; a null passkey does the same in the WEP
        /// and WPA branches.
        /// </summary>
        public bool GetSecurityFromIndexAndValidatePasskey(string security, string passkey)
        {
            bool IsValid = false;
            try
            {
                GARNOTIXLog.WriteLogMsg("GetSecurityFromIndexAndValidatePasskey: Selected Secirity=" + security);
                // Cleared on every call, so a WEP strength from an earlier key never survives. It
                // stays null unless a WEP key of a known length arrives while the selected network
                // list is non-empty.
                GARNOTIXDataProvider.WepSecurity = null;
                // WEP64 and WEP128 are folded into the generic WEP branch, where strength is taken
                // from the key's length rather than from the type name.
                if (security == Constants.WEP64 || security == Constants.WEP128)
                {
                    security = Constants.WEP;
                }
                if (security == Constants.WEP)
                {
                    if (GARNOTIXDataProvider.CurrentSelectedWiFiList != null && GARNOTIXDataProvider.CurrentSelectedWiFiList.Count > 0)
                    {
                        // Each length maps to one strength. For example, a passkey of
                        // Constants.HexWEP128Length characters sets WepSecurity to WEP128.
                        if (passkey.Length == Constants.HexWEP64Length || passkey.Length == Constants.ASCIIWEP64Length)
                        {
                            GARNOTIXDataProvider.WepSecurity = Constants.WEP64;
                        }
                        if (passkey.Length == Constants.HexWEP128Length || passkey.Length == Constants.ASCIIWEP128Length)
                        {
                            GARNOTIXDataProvider.WepSecurity = Constants.WEP128;
                        }
                    }
                    // Hex lengths are tested first and must also match the hex pattern; ASCII
                    // lengths pass on length alone. Any other length leaves IsValid false and
                    // WEPString at whatever an earlier call stored.
                    if (passkey.Length == Constants.HexWEP64Length || passkey.Length == Constants.HexWEP128Length)
                    {
                        IsValid = ValidatePasskeyEnteredisHexString(passkey);
                        GARNOTIXDataProvider.WEPString = Constants.Hex;
                    }
                    else if (passkey.Length == Constants.ASCIIWEP64Length || passkey.Length == Constants.ASCIIWEP128Length)
                    {
                        IsValid = (passkey.Length == Constants.ASCIIWEP64Length || passkey.Length == Constants.ASCIIWEP128Length);
                        GARNOTIXDataProvider.WEPString = Constants.Text;
                    }
                }
                else if (security == Constants.WEPSpace64 || security == Constants.WEP64)
                {
                    if (passkey.Length == Constants.HexWEP64Length)
                    {
                        IsValid = ValidatePasskeyEnteredisHexString(passkey);
                        GARNOTIXDataProvider.WEPString = Constants.Hex;
                    }
                    // This is a separate if rather than an else-if. If the two 64 lengths were
                    // equal, the length-only ASCII result would overwrite the hex result.
                    if (passkey.Length == Constants.ASCIIWEP64Length)
                    {
                        IsValid = passkey.Length == Constants.ASCIIWEP64Length;
                        GARNOTIXDataProvider.WEPString = Constants.Text;
                    }
                    if (security == Constants.WEPSpace64)
                    {
                        GARNOTIXDataProvider.OtherPersonalSecurity = Constants.WEP64;
                    }
                    // The dictionary indexer adds the key when it is missing and replaces the
                    // value when it is present.
                    if (security == Constants.WEPSpace64 && GARNOTIXDataProvider.CurrentSelectedWiFiList != null)
                        GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[3]] = Constants.WEP64;
                }
                else if (security == Constants.WEPSpace128 || security == Constants.WEP128)
                {
                    if (passkey.Length == Constants.HexWEP128Length)
                    {
                        IsValid = ValidatePasskeyEnteredisHexString(passkey);
                        GARNOTIXDataProvider.WEPString = Constants.Hex;
                    }
                    else if (passkey.Length == Constants.ASCIIWEP128Length)
                    {
                        IsValid = passkey.Length == Constants.ASCIIWEP128Length;
                        GARNOTIXDataProvider.WEPString = Constants.Text;
                    }
                    if (security == Constants.WEPSpace128)
                    {
                        GARNOTIXDataProvider.OtherPersonalSecurity = Constants.WEP128;
                    }
                    if (security == Constants.WEPSpace128 && GARNOTIXDataProvider.CurrentSelectedWiFiList != null)
                        GARNOTIXDataProvider.CurrentSelectedWiFiList[Constants.WiFiList[3]] = Constants.WEP128;
                }
                else if (security.Contains(Constants.WPA))
                {
                    IsValid = ValidateWPA(passkey);
                }
                else if(security.Contains(Constants.None))
                {
                    // Returns before the final log, so None selections are never logged as
                    // validated.
                    return true;
                }
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
            // Only successful validations made while a selected network list is non-empty are
            // logged; failures return silently.
            if (IsValid && GARNOTIXDataProvider.CurrentSelectedWiFiList!=null && GARNOTIXDataProvider.CurrentSelectedWiFiList.Count > Constants.Zero)
            {
                GARNOTIXLog.WriteLogMsg("GetSecurityFromIndexAndValidatePasskey: PassKey Validation= " + IsValid);
            }
            return IsValid;
        }

        //Performs Hex Validation and returns bool output
        public bool ValidatePasskeyEnteredisHexString(string passkey)
        {
            // A null passkey is passed straight to Regex.IsMatch, which throws
            // ArgumentNullException; the caller above catches that as a failure.
            return Regex.IsMatch(passkey, Constants.HexRegExp);
        }

        //Performs WPA Validation and returns bool output
        public bool ValidateWPA(string passKey)
        {
            bool validationResult = false;
            // Both bounds are inclusive, and a key outside them is rejected without running the
            // pattern.
            if (passKey.Length >= Constants.WPAMinLength && passKey.Length <= Constants.WPAMaxLength)
            {
                // A new Regex is built on every call.
                Regex r = new Regex(Constants.WPARegExp);
                validationResult = r.IsMatch(passKey);
            }
            return validationResult;
        }
    }
}
