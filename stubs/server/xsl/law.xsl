<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in for the server's XSL files (getContHtml, XslCONT, XslVIEW, dllcont4Hwp, dllNewJoBuchickXsl,
     dllAllRev4SinGu): renders a law XML, or a part of one, as plain HTML in euc-kr, the current text only
     (in a comparison XML the <new> side). The output is named cp949, the superset of euc-kr with the same bytes:
     Mono's euc-kr encoder fails when an XSL transform flushes it. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="cp949" indent="no" />
  <xsl:param name="ImageURL" />
  <xsl:template match="/">
    <html><head><meta http-equiv="Content-Type" content="text/html; charset=euc-kr" /></head>
    <body><xsl:apply-templates /></body></html>
  </xsl:template>
  <xsl:template match="hisitem|old|comment|gaejung" />
  <xsl:template match="law">
    <h1><xsl:value-of select="@title" /></h1>
    <xsl:apply-templates />
  </xsl:template>
  <xsl:template match="pyun|jang|jeol|gwan">
    <p><b>제<xsl:value-of select="@contno" /><xsl:choose><xsl:when test="name()='pyun'">편</xsl:when><xsl:when test="name()='jang'">장</xsl:when><xsl:when test="name()='jeol'">절</xsl:when><xsl:otherwise>관</xsl:otherwise></xsl:choose>
      <xsl:text> </xsl:text><xsl:value-of select="@title" /></b></p>
    <xsl:apply-templates />
  </xsl:template>
  <xsl:template match="jo">
    <p><b>제<xsl:value-of select="@contno" />조<xsl:if test="@contsubno and @contsubno!='0' and @contsubno!=''">의<xsl:value-of select="@contsubno" /></xsl:if>
      <xsl:if test="@title!=''">(<xsl:value-of select="@title" />)</xsl:if></b>
      <xsl:if test="@revisiontag!=''"><xsl:text> </xsl:text><xsl:value-of select="@revisiontag" /></xsl:if></p>
    <xsl:apply-templates />
  </xsl:template>
  <xsl:template match="buchick">
    <p><b><xsl:value-of select="@title" /></b><xsl:text> </xsl:text><xsl:value-of select="@revisiontag" /></p>
    <xsl:apply-templates />
  </xsl:template>
  <xsl:template match="*[contains(name(),'byul') and name()!='byullist']">
    <p><xsl:value-of select="@showtitle" /></p>
  </xsl:template>
  <xsl:template match="cont">
    <p><xsl:value-of select="." /></p>
  </xsl:template>
</xsl:stylesheet>
