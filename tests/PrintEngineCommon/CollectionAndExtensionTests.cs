/*
 * These xUnit tests cover PrintEngine.Common's collections and extensions: relaying of item
 * changes, a live read-only dictionary view, case-insensitive printer names, non-overlapping
 * substring search, stream copying and the Return helper. Each test builds its own objects and
 * shares no state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using PrintEngine.Common;
using PrintEngine.Common.Extensions;
using Xunit;

public class CollectionAndExtensionTests
{
    /// <summary>
    /// Raises PropertyChanged on demand, so the tests decide when a contained item changes.
    /// </summary>
    private class Item : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void Raise(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    [Fact]
    public void ObservableCollectionExRelaysChangesOfContainedItemsOnly()
    {
        var collection = new ObservableCollectionEx<Item>();
        var seen = new List<Tuple<object, string>>();
        collection.ElementChanged += (s, e) => seen.Add(Tuple.Create(s, e.PropertyName));
        var kept = new Item();
        var removed = new Item();
        collection.Add(kept);
        collection.Add(removed);
        collection.Remove(removed);

        kept.Raise("Name");
        // The removed item no longer relays, so only the kept item's change is seen, with the item
        // itself as sender.
        removed.Raise("Name");

        Assert.Equal(new[] { Tuple.Create((object)kept, "Name") }, seen);

        collection.Clear();
        kept.Raise("Name");

        // After Clear even the kept item is unhooked, so the list gains no entry.
        Assert.Equal(new[] { Tuple.Create((object)kept, "Name") }, seen);
    }

    [Fact]
    public void ReadOnlyDictionaryShowsTheSourceAndRefusesChanges()
    {
        var source = new Dictionary<string, int> { { "a", 1 } };
        var dictionary = new ReadOnlyDictionary<string, int>(source);
        // A change made to the source after wrapping shows through the wrapper, which is why Count
        // is 2.
        source["b"] = 2;

        Assert.Equal(2, dictionary["b"]);
        Assert.Equal(2, dictionary.Count);
        Assert.Throws<NotSupportedException>(() => dictionary.Add("c", 3));
        Assert.Throws<NotSupportedException>(() => dictionary.Remove("a"));
        Assert.Throws<NotSupportedException>(() => { dictionary["a"] = 5; });
        // The rejected indexer set leaves the source value unchanged.
        Assert.Equal(1, source["a"]);

        var lazy = new PrintEngine.Common.Lazy<List<int>>();
        Assert.Same(lazy.Value, lazy.Value);
    }

    [Fact]
    public void PrinterNamesDifferingOnlyInCaseAreOneKey()
    {
        // The default set finds the upper-case name, so equality and hashing ignore case; with the
        // comparer, Add of a lower-case duplicate returns false.
        var names = new HashSet<PrinterNameWithContext> { new PrinterNameWithContext("Office Printer", null) };
        var namesByComparer = new HashSet<PrinterNameWithContext>(new PrinterNameWithContextComparer())
        {
            new PrinterNameWithContext("Office Printer", null)
        };

        Assert.Contains(new PrinterNameWithContext("OFFICE PRINTER", null), names);
        Assert.False(namesByComparer.Add(new PrinterNameWithContext("office printer", null)));
    }

    [Fact]
    public void IndicesOfFindsNonOverlappingMatches()
    {
        // Matches do not overlap: "aaaa" gives 0 and 2, not 0, 1 and 2. With false, matching
        // ignores case. Whitespace-only input throws ArgumentNullException.
        Assert.Equal(new[] { 0, 2 }, "aaaa".IndicesOf("aa"));
        Assert.Equal(new[] { 0, 2 }, "aBAb".IndicesOf("ab", false));
        Assert.Empty("".IndicesOf("a", true));
        Assert.Throws<ArgumentNullException>(() => " ".IndicesOf("a"));
    }

    [Fact]
    public void StreamAndFunctionalExtensions()
    {
        var source = new MemoryStream(new byte[] { 1, 2, 3 });
        // The source is read past its first byte, yet Write still copies all three bytes.
        source.ReadByte();
        var destination = new MemoryStream();

        destination.Write(source);

        Assert.Equal(new byte[] { 1, 2, 3 }, destination.ToArray());
        Assert.Equal(new byte[] { 1, 2, 3 }, destination.ReadAllBytes());
        Assert.Equal(3, "abc".Return(s => s.Length));
        // On null the function is not called and the given default, -1, is returned.
        Assert.Equal(-1, ((string)null).Return(s => s.Length, -1));
    }
}
