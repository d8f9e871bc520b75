/*
 * Runs the Player host on scripted input lines and checks the text it writes for each menu, cipher
 * result, error and clipboard case. Play joins the lines into one reader and returns the output
 * with carriage returns stripped, so expected strings can use plain \n.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the stand-in's state is static, so these tests must not run in parallel.
public class PlayerTests
{
    private static string Play(params string[] lines)
    {
        var output = new StringWriter();
        Player.Run(new StringReader(string.Join("\n", lines)), output);
        return output.ToString().Replace("\r", "");
    }

    [Fact]
    public void EncryptOpensTheInterfaceInEncryptMode() =>
        Assert.Contains("== Interface ==\nEncrypt your message:\n[Encrypt]\n", Play("Encrypt"));

    [Fact]
    public void DecryptOpensTheInterfaceInDecryptMode() =>
        Assert.Contains("== Interface ==\nDecrypt your message:\n[Decrypt]\n", Play("Decrypt"));

    /// <summary>
    /// Key b shifts by 11: H becomes S, i becomes t, and 5 becomes (5+11) mod 10 = 6; the space
    /// stays as it is.
    /// </summary>
    [Fact]
    public void GoEncryptsTheMessageWithTheKey() =>
        Assert.EndsWith("Encrypted Message:\nSt 6\n", Play("Encrypt", "message: Hi 5", "key: b", "Go"));

    [Fact]
    public void GoDecryptsTheMessageWithTheKey() =>
        Assert.EndsWith("Decrypted Message:\nHi 5\n", Play("Decrypt", "message: St 6", "key: b", "Go"));

    [Fact]
    public void GoWithAnEmptyMessageOrKeyShowsAnError()
    {
        Assert.EndsWith("Error\nInvalid input or key. Please try again.\n", Play("Encrypt", "key: b", "Go"));
        // A key of only blank space counts as empty too.
        Assert.EndsWith("Error\nInvalid input or key. Please try again.\n", Play("Decrypt", "message: St 6", "key:  ", "Go"));
    }

    [Fact]
    public void CopyPutsTheOutputOnTheClipboardAndNothingWithoutOutput()
    {
        Assert.EndsWith("Clipboard: St 6\n", Play("Encrypt", "message: Hi 5", "key: b", "Go", "Copy"));

        var log = new StringWriter();
        TextWriter error = Console.Error;
        Console.SetError(log);
        try
        {
            // The clipboard is static and still holds St 6 from the run above; Copy without output
            // keeps it and only logs a warning.
            Assert.EndsWith("Clipboard: St 6\n", Play("Encrypt", "Copy"));
        }
        finally
        {
            // Restored in finally so a failing assertion can't leave Console.Error captured for
            // later tests.
            Console.SetError(error);
        }
        Assert.Contains("Warning: No text to copy!", log.ToString());
    }

    [Fact]
    public void BackReturnsToTheMainMenuWhereAnotherModeCanBeChosen() =>
        Assert.EndsWith("== MainMenu ==\n== Interface ==\nDecrypt your message:\n[Decrypt]\n", Play("Encrypt", "Back", "Decrypt"));

    /// <summary>
    /// After Exit the output stops at the main menu, so the later Encrypt is never acted on.
    /// </summary>
    [Fact]
    public void ExitQuitsAndTheRunEnds() =>
        Assert.Equal("== MainMenu ==\n", Play("Exit", "Encrypt"));

    // The key repeats over every character, spaces and punctuation too; digit keys shift by 0-9,
    // lower case by 10-35, upper case by 36-61; digits wrap mod 10, letters mod 26 keeping case.
    [Fact]
    public void TheCipherWrapsEachKindOfCharacterAndDecryptsBack()
    {
        // Key 1bB shifts by 1, 11 and 37: 9+1 wraps to 0, z (25)+11 = 36 mod 26 = 10 = k, Z+37 =
        // 62 mod 26 = 10 = K; the space and ! use up key characters but stay unchanged.
        string output = Play("Encrypt", "message: 9zZ y!", "key: 1bB", "Go", "Back", "Decrypt", "message: 0kK j!", "key: 1bB", "Go");
        Assert.Contains("Encrypted Message:\n0kK j!\n", output);
        Assert.EndsWith("Decrypted Message:\n9zZ y!\n", output);
        // Non-ASCII letters and digits stay as they are, so they decrypt back.
        Assert.EndsWith("Encrypted Message:\né٣\n", Play("Encrypt", "message: é٣", "key: b", "Go"));
    }
}
