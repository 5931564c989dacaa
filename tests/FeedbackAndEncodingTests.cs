/*
 * Checks that Feedback keeps the exact sound and vibration objects it is given, and that Emit
 * writes one console line naming them in a fixed format. Emitted captures that line by pointing
 * Console.Out at a StringWriter during the call and restoring it in a finally block. The factories
 * are checked too: they turn platform feedback and encoding ranges into the unified types and
 * refuse null.
 */
using System;
using System.IO;
using Evsanix.DataCapture.Core.Common.Buffer.Unified;
using Evsanix.DataCapture.Core.Common.Feedback.Unified;
using Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared;
using Xunit;

namespace Evsanix.DataCapture.Core.Tests
{
    public class FeedbackAndEncodingTests
    {
        [Fact]
        public void FeedbackReadsBackAndPlaysItsSoundAndVibration()
        {
            var sound = new Sound("beep.wav");
            foreach (var (vibration, name) in new[]
            {
                (Vibration.DefaultVibration, "default vibration"),
                (Vibration.SelectionHapticVibration, "selection haptic"),
                (Vibration.SuccessHapticVibration, "success haptic"),
            })
            {
                var feedback = new Feedback(vibration, sound);
                Assert.Same(sound, feedback.Sound);
                Assert.Same(vibration, feedback.Vibration);
                // The sound is named first, then " and vibration", each name in single quotes.
                Assert.Equal($"Feedback plays sound 'beep.wav' and vibration '{name}'", Emitted(feedback));
            }

            // A null vibration drops the vibration part of the message, and a sound built with no
            // file is named 'default sound'.
            var silent = new Feedback(null, new Sound());
            Assert.Null(silent.Vibration);
            Assert.Equal("Feedback plays sound 'default sound'", Emitted(silent));
            silent.Release();
            // After Release, Emit writes nothing, so the trimmed capture is empty.
            Assert.Equal("", Emitted(silent));

            var byDefault = new Feedback();
            // Each read returns the same instance rather than building a new default every time.
            Assert.Same(byDefault.Sound, byDefault.Sound);
            Assert.Same(byDefault.Vibration, byDefault.Vibration);
            Assert.Equal("Feedback plays sound 'default sound' and vibration 'default vibration'", Emitted(byDefault));
        }

        [Fact]
        public void FeedbackFromThePlatform()
        {
            var native = new Core.Common.Feedback.Feedback(Core.Common.Feedback.Vibration.SuccessHapticFeedback, null);
            var feedback = FeedbackFactory.Create(native);
            // A platform feedback with a null sound maps to a null Sound, so the message names
            // only the vibration.
            Assert.Null(feedback.Sound);
            Assert.Same(feedback.Vibration, feedback.Vibration);
            Assert.Equal("Feedback plays vibration 'success haptic'", Emitted(feedback));
            Assert.Throws<ArgumentNullException>(() => FeedbackFactory.Create(null));
        }

        [Fact]
        public void EncodingRangeFromThePlatform()
        {
            var range = EncodingRange.Factory.Create(new Core.Common.Buffer.EncodingRange("UTF-8", 0, 12));
            Assert.Equal("UTF-8", range.IanaName);
            // The unified range exposes its indices as uint, hence the 0u and 12u literals.
            Assert.Equal(0u, range.StartIndex);
            Assert.Equal(12u, range.EndIndex);
            Assert.Throws<ArgumentNullException>(() => EncodingRange.Factory.Create(null));
        }

        private static string Emitted(Feedback feedback)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                feedback.Emit();
            }
            finally
            {
                // Restoring Console.Out in finally keeps a throwing Emit from leaving output
                // redirected for later tests.
                Console.SetOut(console);
            }

            // Trim strips the trailing newline from the written line.
            return output.ToString().Trim();
        }
    }
}
