<?xml version="1.0" encoding="utf-8"?>
<updates>
  <update>
    <downloadurl value="/drivers/Driver-1.0.zip" size="149"/>
  </update>
</updates>
