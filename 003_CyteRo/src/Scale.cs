/*
 * Collects items in memory and hands them, serialized as one JSON array, to
 * ScaleDLL.Initiator.OpenScale. The expected call order is Clear, then AddItem for each item, then
 * CallScallConfig.
 */
using ScaleDLL;
using CashierDLL;
using Newtonsoft.Json;
using System.IO.Ports;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace CyteRo
{
    public class Scale : IScale
    {
        public void Clear()
        {
            // Empties the list so the next CallScallConfig sends only items added afterwards.
            _itms.Clear();
        }

        public void AddItem(string _code, string _name, string _unit, double _price)
        {
            // Logs code and name only; duplicate codes are not checked.
            Utility.WriteLog(string.Format("adding item, code={0},name={1}", _code, _name));
            _itms.Add(new Item
            {
                Code = _code,
                Name = _name,
                Unit = _unit,
                Price = _price
            });
        }

        /// <summary>
        /// Only isAdmin == 1 becomes true; every other value becomes false.
        /// </summary>
        public void CallScallConfig(int isAdmin)
        {
            string json = JsonConvert.SerializeObject(_itms);
            Utility.WriteLog("CallScallConfig");
            Utility.WriteLog(json);
            ScaleDLL.Initiator.OpenScale(1, isAdmin == 1, json,1);
        }

        /// <summary>
        /// Lives as long as the instance and grows until Clear is called.
        /// </summary>
        List<Item> _itms = new List<Item>();
    }
}
