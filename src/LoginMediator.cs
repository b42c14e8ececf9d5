/*
 * Prepares the developer login view with a table of named server hosts, the default host key, the
 * mobile id and the name of every FTEStepSavePoint value. If the stored ServerIp matches a host in
 * the table, the default key becomes that host's key. When the view connects, OnConnect stores the
 * mobile id and the normalised host on the application proxy. It then disables the login button
 * and posts LoginViewBtnClick with the host.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LoginMediator : Mediator<LoginView>
{
    private LoginView.ViewModel vm = new LoginView.ViewModel();

    public LoginMediator()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();

        vm.ips = new Dictionary<string, string>
        {
			{"zg.gamehost.example","zg.gamehost.example"},
			{"GALDEVIO_187","203.0.113.187"},
			{"GALDEVIO_251","203.0.113.251"},
            {"z.gamehost.example", "z.gamehost.example"},
			{"login.realmserver.example", "login.realmserver.example"},
            {"login-cn.realmserver.example", "login-cn.realmserver.example"},
			{"stress","203.0.113.17" },
			{"DevA","10.0.6.46"},
			{"DevB","10.0.0.8"},
			{"DevC","10.0.8.123"},
			{"DevD","10.0.6.156"},
			{"本机","127.0.0.1"},
			{"DevE","10.0.8.121"},
			{"DevF","10.0.6.169"},
			{"203.0.113.250","203.0.113.250"},
            {"203.0.113.182", "203.0.113.182"},
            {"203.0.113.13","203.0.113.13"},
			{"Migration","192.168.0.65"},
        };

        vm.defaultIpKey = "login.realmserver.example";
        if (!string.IsNullOrEmpty(App.ProxyMgr.ApplicationProxy.ServerIp))
        {
            var ip = App.ProxyMgr.ApplicationProxy.ServerIp;

            // ContainsValue skips the scan when nothing matches; if several keys share the host,
            // the first pair enumerated wins.
            if (vm.ips.ContainsValue(ip))
            {
                foreach (var pair in vm.ips)
                {
                    if (pair.Value.Equals(ip))
                    {
                        vm.defaultIpKey = pair.Key;
                        break;
                    }
                }
            }
        }

        vm.mobileId = App.ProxyMgr.ApplicationProxy.mobileId;

        vm.fteSavePoints = new List<string>();
        Array values = Enum.GetValues(typeof(FTEStepSavePoint));
        // Enum.GetValues returns values sorted by their underlying value, so the names follow that
        // order.
        foreach (FTEStepSavePoint point in values)
        {
            vm.fteSavePoints.Add(point.ToString());
        }
        
        View.SetData(vm);
        View.SetLoginStatus("Idle", true);
        View.hdlConnect = OnConnect;
        View.hdlGetIPByKey = GetIPByKey;
    }

    private void OnConnect(string ip, string mobileId)
    {
        App.ProxyMgr.ApplicationProxy.mobileId = mobileId;
        App.ProxyMgr.ApplicationProxy.GetTrampolineIp = Utils.GetIpAddressStandardNotation(ip);
        View.btnLogin.isEnabled = false;
        App.EventMgr.Post(EventId.LoginViewBtnClick, ip);
    }

    private string GetIPByKey(string key)
    {
        // Indexing throws KeyNotFoundException for a key that is not in the table.
        return vm.ips[key];
    }
}
