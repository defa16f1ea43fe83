/*
 * Starts two Program.Main modes as separate processes through run.sh and requires each to end
 * within 60 seconds; the hwpcomp mode must also leave a six-line hwpCompare.args in the run
 * folder.
 */
using System.IO;
using Xunit;

namespace AlveLix.Tests
{
    /// <summary>Program.Main's starts that end by themselves, run as a web page starts them.</summary>
    public class ProgramStartTests
    {
        [Fact]
        public void Check_ends_at_once()
        {
            var p = Harness.Start("check");
            Harness.WaitExit(p, 60);
        }

        [Fact]
        public void Hwpcomp_starts_the_comparer_with_the_six_values()
        {
            string args = Path.Combine(Harness.RunDir, "hwpCompare.args");
            // The old file is deleted first, so the existence check below passes only on a file
            // this start wrote.
            File.Delete(args);
            var p = Harness.Start("hwpcomp");
            Harness.WaitExit(p, 60);
            Assert.True(Harness.Pump(() => File.Exists(args), 10));
            Assert.Equal(6, File.ReadAllLines(args).Length);
        }
    }
}
