// Stand-in for the maker's PhoneUtils library (not served by any registry): only the member that
// TelephoneInput calls, handing the work to libphonenumber-csharp.
using com.evrivo.lib.NetStandard.PhoneUtils.Exceptions;
using PhoneNumbers;

namespace com.evrivo.lib.NetStandard.PhoneUtils
{
    public static class PhoneNumberFormatter
    {
        /// <summary>
        /// Parses with the default region "FR" and returns the international format, e.g.
        /// "0612345678" gives "+33 6 12 34 56 78".
        /// </summary>
        public static string FormatePhoneNumber(string phoneNumber)
        {
            var util = PhoneNumberUtil.GetInstance();
            PhoneNumber number;
            try
            {
                number = util.Parse(phoneNumber, "FR");
            }
            catch (NumberParseException e)
            {
                throw new InvalidPhoneNumberFormatException(phoneNumber, e);
            }

            if (!util.IsValidNumber(number))
            {
                throw new InvalidPhoneNumberFormatException(phoneNumber, null);
            }

            return util.Format(number, PhoneNumberFormat.INTERNATIONAL);
        }
    }
}
