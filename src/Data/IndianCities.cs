using System;
using System.Xml.XPath;
using System.Windows;

namespace NityaDarshan2.Data
{
    /// <summary>
    /// CityName matches the DisplayMemberPath of the two city list boxes in the settings tab.
    /// </summary>
    class IndianCities
    {
#region Public Properties

      public String CityName { get; set; }
      public bool IsSelected { get; set; }
    
#endregion

    }

    class IndianCitiesList
    {


    }

}
