<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in for the satsang schedule feed, a server that can't be had here: a static RSS 2.0
     file at the feed's path. The README says how to serve it. -->
<rss version="2.0">
  <channel>
    <title>Satsang Schedule</title>
    <link>http://satsang.example/</link>
    <description>Coming satsang programmes</description>
    <item>
      <title>Margashirsha Punam</title>
      <description>Punam Darashan on 23 December 2026, from 7:00 am.</description>
    </item>
    <item>
      <title>Weekly Satsang</title>
      <description>&lt;p&gt;Satsang every &lt;b&gt;Sunday&lt;/b&gt; at 5:00 pm.&lt;/p&gt;</description>
    </item>
    <item>
      <title>Guru Purnima</title>
      <description>Celebrations on 18 July 2027; details to follow.</description>
    </item>
  </channel>
</rss>
