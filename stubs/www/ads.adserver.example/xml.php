<?xml version="1.0" encoding="utf-8"?>
<Ads>
  <AdInfo>
    <Title>MyRouter full version</Title>
    <Link>http://router-homepage.example/</Link>
    <Image>http://ads.adserver.example/ad.png</Image>
  </AdInfo>
</Ads>
