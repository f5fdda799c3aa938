/*
 * Holds a user id, a code string and an expiration timestamp as plain read-write properties, with
 * no validation and no expiry check of its own.
 */
using System;

namespace ConfigSuite.Security
{
    public class EmailOtp
    {
        private long _UserId;
        private string _Code;
        private DateTime _ExpirationDate;

        public long UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public DateTime ExpirationDate
        {
            get { return _ExpirationDate; }
            set { _ExpirationDate = value; }
        }
    }
}
