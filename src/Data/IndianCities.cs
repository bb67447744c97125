/*
 * Turns the City nodes of the settings XML into bindable city objects, each paired with a
 * navigator on its own node. GetCities splits them by IsSelected, and Choose changes the flag on
 * both the object and the XML, so a later save of that document keeps the choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Windows;

namespace NityaDarshan2.Data
{
    public class IndianCities
    {
#region Public Properties

      public String CityName { get; set; }
      public bool IsSelected { get; set; }
    
#endregion

    }

    /// <summary>
    /// The cities of the settings document (UserSettings/Cities/City with Name and IsSelected),
    /// read with XPath. Choosing a city writes its IsSelected back into the document.
    /// </summary>
    public class IndianCitiesList
    {
        /// <summary>
        /// IndianCities doesn't override Equals or GetHashCode, so keys match by reference: only
        /// instances returned by GetCities can be passed to Choose.
        /// </summary>
        private readonly Dictionary<IndianCities, XPathNavigator> cityNodes = new Dictionary<IndianCities, XPathNavigator>();

        public IndianCitiesList(IXPathNavigable settings)
        {
            foreach (XPathNavigator node in settings.CreateNavigator().Select("/UserSettings/Cities/City"))
            {
                // A missing IsSelected attribute reads as an empty string, and bool.Parse throws
                // FormatException on that or on any text other than "True"/"False" in any case.
                var city = new IndianCities
                {
                    CityName = node.GetAttribute("Name", string.Empty),
                    IsSelected = bool.Parse(node.GetAttribute("IsSelected", string.Empty))
                };
                // Clone keeps a navigator on this node, since the iterator's Current moves on as
                // Select advances.
                cityNodes.Add(city, node.Clone());
            }
        }

        public List<IndianCities> GetCities(bool selected)
        {
            return cityNodes.Keys.Where(c => c.IsSelected == selected).ToList();
        }

        public void Choose(IndianCities city, bool selected)
        {
            city.IsSelected = selected;
            // Writes "True" or "False"; the navigator must come from an editable document, or
            // SetValue throws NotSupportedException.
            cityNodes[city].SelectSingleNode("@IsSelected").SetValue(selected.ToString());
        }
    }

}
