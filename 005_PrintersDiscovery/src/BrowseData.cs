/*
 * Groups an interface index with a name, type and domain in settable properties.
 */
namespace PrintersDiscovery
{
   class BrowseData
   {
      public uint   InterfaceIndex { get; set; }
      public string Name           { get; set; }
      public string Type           { get; set; }
      public string Domain         { get; set; }
   }
}
