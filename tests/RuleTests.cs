/*
 * Tests string and path helpers without a form: FirstOf and LastOf cutting at a separator,
 * TextEdit.TextDivision splitting book sort keys into runs, and FileEdit.IsSameDisk comparing
 * drive prefixes.
 */
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Modul.Classes;
using Xunit;

namespace LinKPlayer.Tests
{
    public class RuleTests
    {
        [Fact]
        public void FirstOfAndLastOf_CutAtTheSeparator()
        {
            Assert.Equal(@"d:\x\link", @"d:\x\link\link.htm".FirstOf('\\'));
            Assert.Equal("", "track.mp3".FirstOf('\\'));
            Assert.Equal("a.mp3", @"d:\m\a.mp3".LastOf('\\'));
            Assert.Equal("", "a.mp3".LastOf('\\'));
            // The string overload cuts after the first occurrence, so the later \m\ stays in the
            // result.
            Assert.Equal(@"cd1\m\a.mp3", @"d:\m\cd1\m\a.mp3".LastOf(@"\m\"));
            Assert.Equal("", @"d:\x\a.mp3".LastOf(@"\m\"));
        }

        [Fact]
        public void TextDivision_SplitsTheBookKeysIntoRuns()
        {
            List<StrInfo> F = new TextEdit().TextDivision(new List<string> { "Ars longa, vita brevis est", "001 Durell G. 3 bileta" });
            // The letters of the words run together in lower case with punctuation dropped, while
            // digit runs become separate parts. The second string therefore has four parts, two of
            // them numbers.
            Assert.Equal(new[] { "arslongavitabrevisest", "001 durellg 3 bileta" }, F.Select(x => x.DivisionText));
            Assert.Equal(4, F[1].NOfElem);
            Assert.Equal(new[] { "001", "3" }, F[1].NumberList);
        }

        [Fact]
        public void IsSameDisk_NeedsTheSameDrivePrefix()
        {
            var F = new FileEdit();
            Assert.True(F.IsSameDisk(@"d:\m\a.mp3", @"D:\x\link\link.htm"));
            Assert.False(F.IsSameDisk(@"e:\m\a.mp3", @"d:\x\link\link.htm"));
            Assert.False(F.IsSameDisk(@"\tmp\m\a.mp3", @"\tmp\x\link\link.htm"));
        }
    }
}
