// Stand-in for the NCMB SDK's types that src/NCMB names, so that it compiles; no server is reached.
using System;

namespace NCMB
{
    public class NCMBException : Exception
    {
    }

    public class NCMBObject
    {
    }
}
