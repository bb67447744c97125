/*
 * Exercises IndianCitiesList, which reads City elements from a settings XmlDocument, splits them
 * by their IsSelected attribute through GetCities, and writes choices made with Choose back into
 * that same document. One test uses the shipped UserSettings.xml and the other an inline document
 * with one city of each kind.
 */
using System.IO;
using System.Linq;
using System.Xml;
using NityaDarshan2.Data;
using Xunit;

namespace NityaDarshan2.Tests
{
    public class IndianCitiesListTests
    {
        private static XmlDocument Load(string xml)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            return document;
        }

        [Fact]
        public void ShippedSettingsListCitiesAndAChosenCityIsSaved()
        {
            // The relative path resolves against the current working directory of the test run.
            var settings = Load(File.ReadAllText("UserSettings.xml"));
            var cities = new IndianCitiesList(settings);
            var city = cities.GetCities(false).First();

            cities.Choose(city, true);

            // Reparsing the serialized XML proves the choice was stored in the document itself,
            // not only in the list object.
            var saved = new IndianCitiesList(Load(settings.OuterXml));
            Assert.Equal(new[] { city.CityName }, saved.GetCities(true).Select(c => c.CityName));
            Assert.DoesNotContain(city.CityName, saved.GetCities(false).Select(c => c.CityName));
        }

        [Fact]
        public void CitiesSplitIntoChosenAndNotChosenAndMoveBack()
        {
            var settings = Load("<UserSettings><Cities><City Name='Surat' IsSelected='False' />" +
                                "<City Name='Delhi' IsSelected='True' /></Cities></UserSettings>");
            var cities = new IndianCitiesList(settings);
            Assert.Equal(new[] { "Surat" }, cities.GetCities(false).Select(c => c.CityName));
            Assert.Equal(new[] { "Delhi" }, cities.GetCities(true).Select(c => c.CityName));

            cities.Choose(cities.GetCities(true).Single(), false);

            Assert.Empty(cities.GetCities(true));
            Assert.Equal("False", settings.SelectSingleNode("//City[@Name='Delhi']/@IsSelected").Value);
        }
    }
}
