/*
 * Checks that enum values turn into their Description text and back, and that a value without a
 * Description gives its member name.
 */
using System;
using Alvario.Modules.Logging.EnumUtilsTools;
using Xunit;

namespace Alvario.Modules.Logging.Tests
{
    public class EnumUtilsTests
    {
        [Fact]
        public void EnumValuesTurnIntoTheirDescriptionAndBack()
        {
            Assert.Equal("Start screen", TestScreen.Start.stringValueOf());
            Assert.Equal("Plain", TestScreen.Plain.stringValueOf());
            Assert.Equal(TestScreen.Start, EnumUtils.enumValueOf("Start screen", typeof(TestScreen)));
            // Parsing goes by Description only, so the member name of a described value throws.
            Assert.Throws<ArgumentException>(() => EnumUtils.enumValueOf("Start", typeof(TestScreen)));
        }
    }
}
