/*
 * Tests business-layer rules through their own entry points. The due-time checks of
 * UpdateCheckTimeManager are private instance methods, so Due reaches them by reflection; the
 * weekday mask, password encryption and history file are called directly. The history test first
 * points the application path at a scratch folder, so the file it reads back is the one
 * SaveHistory writes.
 */
using System;
using System.IO;
using System.Reflection;
using Rallerel.Bl.UpdateClient;
using Rallerel.Bl.UpdateClient.UpdateMgr;
using Xunit;

namespace UpdateClient.Tests
{
    /// <summary>The rules of the business layer (Rallerel.Bl.UpdateClient) that the update jobs rest on.</summary>
    public class BusinessLayerTests
    {
        /// <summary>
        /// Only non-public instance methods are searched, and each call runs on a fresh
        /// UpdateCheckTimeManager. A renamed method makes GetMethod give null and Invoke throw
        /// NullReferenceException. A non-bool result fails the cast.
        /// </summary>
        private static bool Due(string method, params object[] args)
        {
            return (bool)typeof(UpdateCheckTimeManager).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new UpdateCheckTimeManager(), args);
        }

        [Fact]
        public void ProgramsAreDueForACheckAtTheirTimeOnTheirDay()
        {
            // Keeps now and the checks inside one minute: at second 58 or 59 the sleep of 3 s
            // moves on to second 1 or 2 of the next minute.
            if (DateTime.Now.Second >= 58)
                System.Threading.Thread.Sleep(3000);
            DateTime now = DateTime.Now;
            int today = (int)now.DayOfWeek;
            bool weekend = now.DayOfWeek == DayOfWeek.Saturday || now.DayOfWeek == DayOfWeek.Sunday;

            // These asserts fix the rule. A daily check is due at now only from Monday to Friday,
            // and not ten minutes earlier.
            Assert.Equal(!weekend, Due("IsTimeForDailyUpdate", now));
            Assert.False(Due("IsTimeForDailyUpdate", now.AddMinutes(-10)));
            // The non-daily check takes the weekday as an int in DayOfWeek numbering (Sunday 0).
            // (today + 1) % 7 wraps Saturday 6 to Sunday 0, and -2 matches no day.
            Assert.True(Due("IsTimeForNonDailyUpdate", today, now));
            Assert.False(Due("IsTimeForNonDailyUpdate", (today + 1) % 7, now));
            Assert.False(Due("IsTimeForNonDailyUpdate", -2, now));
        }

        [Fact]
        public void InstallationsAreAllowedOnTheChosenWeekdaysOnly()
        {
            UCWochentage days = UCWochentage.Montag | UCWochentage.Freitag;
            Assert.True(UCWeekDayCheck.IsDayOfWeekInWeekDaysEnumeration(days, DayOfWeek.Monday));
            Assert.True(UCWeekDayCheck.IsDayOfWeekInWeekDaysEnumeration(days, DayOfWeek.Friday));
            Assert.False(UCWeekDayCheck.IsDayOfWeekInWeekDaysEnumeration(days, DayOfWeek.Tuesday));
            Assert.False(UCWeekDayCheck.IsDayOfWeekInWeekDaysEnumeration(days, DayOfWeek.Sunday));
            // 127 sets all seven low bits, read here as every day, so Sunday counts too.
            Assert.True(UCWeekDayCheck.IsDayOfWeekInWeekDaysEnumeration((UCWochentage)127, DayOfWeek.Sunday));
        }

        [Fact]
        public void StoredPasswordsAreEncryptedAndDecryptedAgain()
        {
            string encrypted = EncDecUserAccountPassword.Encrypt("Geheim!42", "KEY_PLACEHOLDER");
            Assert.NotEqual("Geheim!42", encrypted);
            Assert.Equal("Geheim!42", EncDecUserAccountPassword.Decrypt(encrypted, "KEY_PLACEHOLDER"));
            // A wrong key must not give the plain text back. Either Decrypt throws or the inner
            // Assert.Equal fails, and ThrowsAny accepts both.
            Assert.ThrowsAny<Exception>(() => Assert.Equal("Geheim!42", EncDecUserAccountPassword.Decrypt(encrypted, "OTHER_KEY")));
        }

        [Fact]
        public void TheHistoryIsSavedInTheApplicationPath()
        {
            string dir = Output.UseScratchApplicationPath();
            // The first save and the delete clear any history already held, so the file is written
            // afresh from the one item added next.
            Statusmanager.SaveHistory();
            File.Delete(Path.Combine(dir, Statusmanager.HistoryFileName));
            Statusmanager.AddVerlaufsItem("Antworten werden ausgewertet");
            Statusmanager.SaveHistory();
            // Saving twice must not write the item twice, as Single on the read-back lines checks.
            // Only the end " - text" of the line is checked, not what comes before it.
            Statusmanager.SaveHistory();
            string[] lines = File.ReadAllLines(Path.Combine(dir, Statusmanager.HistoryFileName));
            Assert.Single(lines);
            Assert.EndsWith(" - Antworten werden ausgewertet", lines[0]);
        }
    }
}
