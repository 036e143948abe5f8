/*
 * Pairs a Test call with a Connected event for connection checks.
 */
using System;

namespace Melroro.BusinessCommon.Services
{
    public interface IRTestConnectionService
    {
        void Test();

        event EventHandler Connected;
    }
}
