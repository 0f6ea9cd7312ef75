/*
 * Exercises XML schema validation, lookup of installed font names, a directory file enumerator
 * with its argument and dispose checks, and list extensions that add printer communication errors.
 * Inputs are built in memory or in a temp folder. Expected messages are the resource texts, so a
 * change to those texts breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Schema;
using PrintEngine.Common;
using Xunit;

public class UtilityTests
{
    /// <summary>
    /// The schema declares namespace urn:proc, with Procedure holding one or more Step elements of
    /// type int.
    /// </summary>
    private const string Xsd =
        "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:proc' xmlns='urn:proc' elementFormDefault='qualified'>" +
        "<xs:element name='Procedure'><xs:complexType><xs:sequence>" +
        "<xs:element name='Step' type='xs:int' maxOccurs='unbounded'/>" +
        "</xs:sequence></xs:complexType></xs:element></xs:schema>";

    private static Stream Utf8(string text)
    {
        return new MemoryStream(Encoding.UTF8.GetBytes(text));
    }

    [Fact]
    public void XmlIsValidatedAgainstTheSchemaWithAllErrorsReported()
    {
        var xsd = Utf8(Xsd);
        // One byte of the schema stream is consumed before the call. The call is still expected to
        // pass, so validation must not depend on where the stream is positioned.
        xsd.ReadByte();
        XmlHelper.ValidateProcedureXml(Utf8("<Procedure xmlns='urn:proc'><Step>1</Step></Procedure>"), xsd, "urn:proc");

        // The single exception names both bad values, so every validation error is collected
        // before anything is thrown, rather than stopping at the first.
        var ex = Assert.Throws<XmlSchemaValidationException>(() => XmlHelper.ValidateProcedureXml(
            Utf8("<Procedure xmlns='urn:proc'><Step>one</Step><Step>two</Step></Procedure>"), Utf8(Xsd), "urn:proc"));
        Assert.Contains("'one'", ex.Message);
        Assert.Contains("'two'", ex.Message);
    }

    [Fact]
    public void InstalledFontsAreKnownByExactName()
    {
        foreach (var family in FontsUtility.Families)
        {
            Assert.True(FontsUtility.IsValid(family.Name));
        }
        Assert.False(FontsUtility.IsValid("No Such Font Family"));
        // A name that is only whitespace must be rejected, like a name that is not installed.
        Assert.False(FontsUtility.IsValid("  "));
    }

    [Fact]
    public void DirectoryEnumeratorListsMatchingFiles()
    {
        var folder = Path.Combine(Path.GetTempPath(), "PrintEngineCommonTests");
        if (Directory.Exists(folder))
        {
            // Files left by an earlier run are removed, so the listing holds only the three files
            // written below.
            Directory.Delete(folder, true);
        }
        Directory.CreateDirectory(folder);
        foreach (var name in new[] { "a.xml", "b.xml", "c.txt" })
        {
            File.WriteAllText(Path.Combine(folder, name), "");
        }

        using (var enumerator = new DirectoryEnumerator(folder, "*.xml"))
        {
            // Sorting makes the check independent of enumeration order. Files is expected to give
            // bare file names without the folder, and the .txt file is filtered out.
            Assert.Equal(new[] { "a.xml", "b.xml" }, enumerator.Files.OrderBy(f => f));
        }
    }

    [Fact]
    public void DirectoryEnumeratorRejectsBadArgumentsWithResourceMessages()
    {
        var missing = Path.Combine(Path.GetTempPath(), "PrintEngineCommonTests-missing");
        // With the parameterless constructor, the folder and pattern are supplied later through
        // SetDirectoryPath.
        var enumerator = new DirectoryEnumerator();

        var ex = Assert.Throws<ArgumentException>(() => enumerator.SetDirectoryPath(missing, "*.xml"));
        Assert.StartsWith("Directory " + missing + " doesn't exists.", ex.Message);
        ex = Assert.Throws<ArgumentException>(() => enumerator.SetDirectoryPath(Path.GetTempPath(), ""));
        Assert.StartsWith("The value to validate is null or empty.", ex.Message);

        enumerator.Dispose();
        // After Dispose, the instance refuses further use instead of enumerating again.
        Assert.Throws<ObjectDisposedException>(() => enumerator.SetDirectoryPath(Path.GetTempPath(), "*.xml"));
    }

    [Fact]
    public void CommunicationErrorsCarryTheResourceMessage()
    {
        var errors = new List<PrinterCommunicationError>();
        var cause = new IOException();

        errors.AddConnectError("9100", cause);
        // A null exception is accepted, and the entry is still created with its message.
        errors.AddBidiDataError(null);

        Assert.Equal("Warning: the printer did not respond on one of the ports to which is was queried.", errors[0].Message);
        // The entry keeps the very exception instance that was passed in, not a copy or wrapper.
        Assert.Same(cause, errors[0].Exception);
        Assert.StartsWith("Warning: the spooler responded to the BIDI query command", errors[1].Message);
        ((List<PrinterCommunicationError>)null).AddReadError("ignored");
    }
}
