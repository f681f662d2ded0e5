/*
 * Runs the built console program in a pseudo-terminal with scripted input and checks its captured
 * output. Run feeds in the input, waits for the program to exit and returns all printed text.
 * AssertInOrder then requires each expected prompt, message and numbered name line to appear after
 * the previous one. Trailing input characters serve as key presses, so too few leave the program
 * waiting.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Day4_1
{
    public class ProgramTests
    {
        const String Prompt = "Please enter a number:";
        const String NotANumber = "That does not appear to be a number";
        static readonly String[] Held = Numbered("Palle Ulrik Ines Mira Otto Tobias Malte Dagny Carlo Birk Arvid");
        static readonly String[] Sorted = Numbered("Arvid Birk Carlo Dagny Ines Malte Mira Otto Palle Tobias Ulrik");

        static String[] Numbered(String names)
        {
            // Prefixes each space-separated name with its zero-based position, so "Palle Ulrik"
            // becomes "0: Palle" and "1: Ulrik".
            return names.Split(' ').Select((name, i) => String.Format("{0}: {1}", i, name)).ToArray();
        }

        // Runs the built program in a pseudo-terminal, as its users do, so Console.ReadKey works.
        // Standard input stays open until the program ends, so a key waited for and not given hangs it.
        static String Run(String input)
        {
            String dll = typeof(StringList).Assembly.Location;
            var start = new ProcessStartInfo("script", new[] { "-qec", "dotnet \"" + dll + "\"", "/dev/null" })
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (Process process = Process.Start(start))
            {
                // Output is read asynchronously before any input is written, so the child never
                // blocks on a full output pipe while the test waits for it.
                Task<String> output = process.StandardOutput.ReadToEndAsync();
                process.StandardInput.Write(input);
                process.StandardInput.Flush();
                // Thirty seconds bound a run that hangs on an unanswered key; the whole process
                // tree is killed so the assertion below can still report the partial output.
                bool ended = process.WaitForExit(30000);
                if (!ended)
                    process.Kill(true);
                process.StandardInput.Close();
                Assert.True(ended, "The program did not end by itself:\n" + output.Result);
                Assert.Equal(0, process.ExitCode);
                return output.Result;
            }
        }

        static void AssertInOrder(String output, params String[] parts)
        {
            int at = 0;
            foreach (String part in parts)
            {
                int found = output.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(found >= 0, String.Format("\"{0}\" missing after position {1} in:\n{2}", part, at, output));
                at = found + part.Length;
            }
        }

        [Fact]
        public void ReadsNumbersPrintsDivisorThenListAsHeldAndSorted()
        {
            String output = Run("abc\n\n12\n18\nxy");

            // Splitting on the message yields one more piece than it has occurrences, so the
            // rejected "abc" and empty lines give three pieces.
            Assert.Equal(2, output.Split(NotANumber).Length - 1);
            AssertInOrder(output, new[] { Prompt, NotANumber, Prompt, NotANumber, Prompt, Prompt,
                "The greatest common denomitor is 6" }.Concat(Held).Concat(Sorted).ToArray());
        }

        [Fact]
        public void ZeroInputPrintsNoDivisorAndWaitsForOneKeyOnly()
        {
            String output = Run("0\n5\nx");

            Assert.DoesNotContain("greatest common denomitor", output);
            AssertInOrder(output, Held.Concat(Sorted).ToArray());
        }
    }
}
