/*
 * Creates three engine wrappers one after another, sets fields whose setters write into native
 * memory, and prints what the getters read back. Each using block disposes its wrapper, and so
 * frees the native object, before the next wrapper is created.
 */
using System;

/// <summary>
/// Sets a few connection settings, credentials and a profile check result in the engine's native
/// memory and prints what reads back.
/// </summary>
static class Program
{
    static void Main()
    {
        using (var config = new ConfigCommon())
        {
            config.serverOverride = "vpn.example.com";
            config.portOverride = "1194";
            // connTimeout crosses as a 32-bit int, and the printout labels it in seconds.
            config.connTimeout = 30;
            config.tunPersist = true;
            Console.WriteLine($"ConfigCommon: server {config.serverOverride}, port {config.portOverride}, timeout {config.connTimeout} s, tunPersist {config.tunPersist}");
        }

        using (var creds = new ClientAPI_ProvideCreds())
        {
            creds.username = "alice";
            creds.password = "secret";
            creds.cachePassword = true;
            Console.WriteLine($"ProvideCreds: user {creds.username}, password {creds.password}, cachePassword {creds.cachePassword}");
        }

        using (var eval = new ClientAPI_EvalConfig())
        {
            eval.error = false;
            eval.profileName = "office";
            eval.remoteHost = "vpn.example.com";
            eval.remotePort = "1194";
            eval.remoteProto = "udp";
            // Only whether serverList is null is printed, and this code never sets it.
            Console.WriteLine($"EvalConfig: error {eval.error}, profile {eval.profileName}, remote {eval.remoteHost}:{eval.remotePort} via {eval.remoteProto}, serverList {(eval.serverList != null ? "present" : "none")}");
        }
    }
}
