/// <summary> Kind of mail being written. </summary>
public enum MailWriteType
{
    CountryMail = 1,
    GuildMail = 2
}
