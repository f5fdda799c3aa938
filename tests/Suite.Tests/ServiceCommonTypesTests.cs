/*
 * Checks NamespacePathValidator. NormalizePath trims each segment, treats backslashes as
 * separators and drops empty segments. Validate accepts a loosely spelled path unless the strict
 * flag is set, and in every case returns the normal form as NormalizedPath.
 */
using ServiceCommonTypes.DataExchange;
using Xunit;

namespace Suite.Tests
{
    public class ServiceCommonTypesTests
    {
        [Fact]
        public void NamespacePathValidator_NormalizesAndOffersTheNormalFormAsFix()
        {
            // Traced: " Plant\\ Area //Tank 1/ " splits into " Plant", " Area ", "", "Tank 1" and
            // " ". After trimming, the empty segments are dropped, which leaves Plant/Area/Tank 1.
            // The inner space of "Tank 1" is kept.
            Assert.Equal("Plant/Area/Tank 1", NamespacePathValidator.NormalizePath(" Plant\\ Area //Tank 1/ "));
            Assert.Equal("", NamespacePathValidator.NormalizePath(" / "));

            // The broker accepts any spelling and keeps the normal form.
            NamespacePathValidationResult loose = NamespacePathValidator.Validate("Plant//Area/");
            Assert.True(loose.IsValid);
            Assert.Equal("Plant/Area", loose.NormalizedPath);

            // An editor asks for the normal form and gets it back as the fix.
            NamespacePathValidationResult strict = NamespacePathValidator.Validate("Plant//Area/", true);
            Assert.False(strict.IsValid);
            Assert.Equal("Plant/Area", strict.NormalizedPath);

            NamespacePathValidationResult wildcard = NamespacePathValidator.Validate("Plant/+/Flow");
            // A "+" segment fails even without the strict flag. The normal form replaces it with
            // "_", and that form passes the strict check.
            Assert.False(wildcard.IsValid);
            Assert.Equal("Plant/_/Flow", wildcard.NormalizedPath);
            Assert.True(NamespacePathValidator.Validate(wildcard.NormalizedPath, true).IsValid);

            // A path of only spaces normalizes to nothing and is rejected.
            Assert.False(NamespacePathValidator.Validate("  ").IsValid);
        }
    }
}
