// Stand-in for the maker's PhoneUtils library (not served by any registry): the exception that
// TelephoneInput catches.
using System;

namespace com.evrivo.lib.NetStandard.PhoneUtils.Exceptions
{
    public class InvalidPhoneNumberFormatException : Exception
    {
        public InvalidPhoneNumberFormatException(string phoneNumber, Exception innerException)
            : base($"Le numéro de téléphone \"{phoneNumber}\" n'est pas valide.", innerException)
        {
        }
    }
}
