using System;

namespace PrintersDiscovery
{
   /// <summary>
   /// Discovered Bonjour device record.
   /// </summary>
   class DiscoveredBonjourDeviceRecord
   {
      public String ServiceName { get; private set; }
      public String PrinterName { get; private set; }
      public String HostName    { get; private set; }
      public bool WasRediscovered { get; set; }

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="fullName"></param>
      /// <param name="hostName"></param>
      /// <param name="wasRediscovered"></param>
      internal DiscoveredBonjourDeviceRecord(String fullName, String hostName, bool wasRediscovered = true)
      {
         // PrinterName keeps the full DNS name as given, escapes included; ServiceName is derived
         // from it, so resolve events match on PrinterName and lost events match on ServiceName.
         PrinterName = fullName;
         // Example: "Printer_SN_1\.A.bar.foo.com" gives the service name "Printer_SN_1.A", because
         // the escaped dot is kept and the first plain dot ends the name.
         ServiceName = PluckServiceNameFromFullName(fullName);
         HostName = hostName;
         // Defaults to true so a record built from a fresh resolve or from the cache survives the
         // next rediscovery sweep.
         WasRediscovered = wasRediscovered;
      }

      /// <summary>
      /// This description is in the Bonjour API documentation.
      ///
      /// "Each <name>, <domain>, <type> triplet defines a unique service instance, and each such service instance
      /// may be represented using a DNS name of the form: ServiceInstance.ServiceType.Domain".
      ///
      /// Thus we need to "pluck" the service name portion from the full name.
      ///
      /// The "pluckServiceInstance" function in the Windows version of Bonjour can provide a
      /// hint. This is approx. however since the parameter to pluckServiceInstance is only a string.
      /// pluckServiceInstance gets instance name by parsing until it encounters a '.'. Thus a name
      /// like "Printer_SN_MY34J006383.bar.foo.com" has an instance name of "Printer_SN_MY34J006383".
      ///
      /// Further complicating however is that DNS escapes certain special characters, such as '.'
      /// and '\', as described in RFC 1035. From the Bonjour API documentation.
      /// "Within a DNS label, different UTF-8 characters could have the same
      /// semantic meaning: e.g. "e" acute and "e" followed by combining acute are
      /// different Unicode representations of exactly the same semantic character.
      /// Some live DNS implementations use case-insensitive comparisons, but
      /// case-insensitive UTF-8 is a difficult (and impractical) operation.
      /// For this reason DNS-SD does not allow case-insensitive comparisons, so
      /// for example, using DNS-SD it is not possible to browse for a service
      /// called "cafe\204" and find a service called "CAF? \COMBINING ACUTE ACCENT\".
      /// (This difficulty was the single greatest pain-point in the design of
      /// Wide-Area Bonjour, and if we were doing it over again, we would more
      /// strongly favor adoption of Unicode Normalization as the starting point
      /// for the design of the DNS protocol)."
      /// Refer to: https://developer.apple.com/library/mac/documentation/Networking/Conceptual/
      /// dns_discovery_api/Articles/dns_sd_api.html#//apple_ref/doc/uid/TP40002582-CH3-DontLinkElementID_7.
      ///
      /// This string mangling code is ported to C# from Java, and translated from C and C++ code, to ensure that service names
      /// returned from pluckServiceInstance in Windows and on the Mac/iphone are the same.
      /// </summary>
      /// <param name="fullName"></param>
      /// <returns></returns>
      static String PluckServiceNameFromFullName(string fullName)
      {
         // Null, empty or whitespace-only input yields an empty service name instead of throwing.
         if (String.IsNullOrWhiteSpace(fullName)) return string.Empty;

         var builder = new System.Text.StringBuilder(fullName.Length);
         var index = 0;

         // Each branch advances index by one, two or four, so the loop always ends, even on a
         // trailing lone backslash.
         while (index < fullName.Length)
         {
            // we have found a '.' , which is where we stop.
            if (fullName[index] == '.')
               break;

            // we have seen a '\' character, this is where it gets hairy
            // the meaning of '\' is actually implementation specific
            // to work around this problem, we need to extract the entire
            // true print service instance name exactly as they do
            // on the Mac/iPhone, so as to resolve the service.
            else if (fullName[index] == '\\')
            {
               // This should not happen. We are just mimmicing the randomness of the C code.
               // Generally speaking this class should really be a parser, to handle string having odd lengths, or other brokeness.
               if (index + 1 >= fullName.Length)
               {
                  // A backslash as the last character has nothing to escape, so it is copied
                  // literally.
                  builder.Append(fullName[index]);
                  index = index + 1;
               }
               else if (fullName[index + 1] == '.') // this is an escaped '.' character
               {
                  builder.Append(".");
                  index = index + 2;
               }
               else if (fullName[index + 1] == '\\') // this is an escape '\' character
               {
                  builder.Append("\\");
                  index = index + 2;
               }
               else // this is a '\' character that is not escaping another character, and is part of the service instance name
               {
                  // This should not happen. We are just mimmicing the randomness of the C code.
                  // Generally speaking this class should really be a parser, to handle string having odd lengths, or other brokeness.
                  if (index + 3 >= fullName.Length)
                  {
                     // Fewer than three characters follow the backslash, so it cannot start a
                     // decimal escape and is copied as is.
                     builder.Append(fullName[index]);
                     index = index + 1;
                  }
                  else
                  {
                     var c1 = fullName[index + 1];
                     var c2 = fullName[index + 2];
                     var c3 = fullName[index + 3];

                     // Only three digits in a row form a decimal escape; otherwise the backslash
                     // is kept and the following characters are handled on later passes.
                     if (!Char.IsDigit(c1) || !Char.IsDigit(c2) || !Char.IsDigit(c3))
                     {
                        builder.Append(fullName[index]);
                        index = index + 1;
                     }
                     else
                     {
                        // Just reproducing the logic expressed in the C code.
                        // Avoid actually using that logic, and just do it this way.
                        var b = (byte)((((byte)c1 - 48) * 100) +
                                       (((byte)c2 - 48) *  10) +
                                       (((byte)c3 - 48) *   1));
                        // The byte becomes a single char, so a multi-byte UTF-8 sequence written
                        // as several escapes turns into several chars, one per byte.
                        builder.Append(Convert.ToChar(b));
                        index = index + 4;
                     }
                  }
               }
            }
            else
            {
               builder.Append(fullName[index]);
               index = index + 1;
            }
         }

         return builder.ToString();
      }
   }
}
