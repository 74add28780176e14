namespace InfoPortalEX2
{
}
