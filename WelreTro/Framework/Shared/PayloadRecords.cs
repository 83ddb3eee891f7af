using System;

namespace WelreTro.Framework.Shared
{
    /// <summary>
    /// The client's details sent with an encrypted call: two values, then the machine key, the
    /// version and the install path.
    /// </summary>
    public class ClientRecord<T1, T2, T3, T4, T5> : Tuple<T1, T2, T3, T4, T5>
    {
        public ClientRecord(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5) : base(item1, item2, item3, item4, item5)
        {
        }
    }

    /// <summary>
    /// The old and the new password.
    /// </summary>
    public class PasswordChange<T1, T2> : Tuple<T1, T2>
    {
        public PasswordChange(T1 item1, T2 item2) : base(item1, item2)
        {
        }
    }

    /// <summary>
    /// An id with the type it belongs to.
    /// </summary>
    public class TypedId<T1, T2> : Tuple<T1, T2>
    {
        public TypedId(T1 item1, T2 item2) : base(item1, item2)
        {
        }
    }
}
