// Server replacement (the company's web API cannot be had): the store — the product catalogue (data/products.json),
// unpaid orders priced from that catalogue, and each student's shipping address. Payment is a billing service that
// is not rebuilt: no order here is ever paid and nothing here makes a student VIP.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server
{
    public class ProductShow
    {
        public string Id { get; set; }
        public string ForVersion { get; set; }      // client versions the row is for
        public string ServiceId { get; set; }
        public string Title { get; set; }
        public string Des { get; set; }
        public string Content { get; set; }
        public string Price { get; set; }
        public string VipPrice { get; set; }
        public string ShowVipPrice { get; set; }    // "0": the VIP price is not shown
        public string Unit { get; set; }
        public string IsIOS { get; set; }
        public string IsHot { get; set; }
        public string CoverUrl { get; set; }
        public string HasRealGoods { get; set; }    // "1": goods are shipped, an address is needed
        public string Product { get; set; }
        public string ProductSort { get; set; }
        public string IsEffect { get; set; }
        public string AssetBundlePcUrl { get; set; }
        public string AssetBundleAndroidUrl { get; set; }
        public string AssetBundleIOSUrl { get; set; }
        public int AssetBundleVersion { get; set; }
    }

    public class ExpressAddress
    {
        public string Id { get; set; }
        public string Sid { get; set; }
        public string Contact { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string PostCode { get; set; }
    }

    public class OrderRecord
    {
        public string Id { get; set; }
        public string Serial { get; set; }          // the order number
        public string Sid { get; set; }
        public string MarkPrice { get; set; }
        public string Amount { get; set; }
        public string BoughtSource { get; set; }
        public string PayType { get; set; }
        public string Products { get; set; }
        public string Contact { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string PostCode { get; set; }
        public string CreateTime { get; set; }
        public string State { get; set; }           // "0" unpaid
        public string DispatchState { get; set; }
        public string IsShow { get; set; }
        public string Stand { get; set; }
    }

    public class OrderRecordWithPage
    {
        public List<OrderRecord> OrderRecordList { get; set; }
        public int Page { get; set; }
        public int Total { get; set; }              // number of pages
    }

    public partial class State
    {
        public List<OrderRecord> Orders { get; set; } = new List<OrderRecord>();
        public Dictionary<string, ExpressAddress> Addresses { get; set; } = new Dictionary<string, ExpressAddress>();
    }

    public partial class ApiServer
    {
        List<ProductShow> products;

        List<ProductShow> Products { get { return products = products ?? ReadJson<List<ProductShow>>("products.json"); } }

        bool IsVip(Account a)
        {
            return a.Services.Any(s => s.ServiceId == VipCode && s.IsEffect == "1" && DateTime.Parse(s.EndTime) > DateTime.Now);
        }

        Answer SaveOrder(Dictionary<string, string> f)
        {
            Account a = Find(Get(f, "sid"));
            if (a == null) return Fail("用户不存在");
            ProductShow p = Products.FirstOrDefault(x => x.Id == Get(f, "showId"));
            if (p == null) return Fail("商品不存在");
            var o = new OrderRecord
            {
                Id = (state.Orders.Count + 1).ToString(), Sid = a.Student.Sid, MarkPrice = p.Price,
                Amount = IsVip(a) && p.ShowVipPrice != "0" ? p.VipPrice : p.Price,
                BoughtSource = Get(f, "boughtSource"), PayType = Get(f, "payType"), Products = p.Title, CreateTime = Now(),
                State = "0", DispatchState = "0", IsShow = "1", Stand = Get(f, "stand"),
            };
            o.Serial = DateTime.Now.ToString("yyyyMMddHHmmss") + o.Id.PadLeft(4, '0');
            if (p.HasRealGoods == "1")
            {
                o.Contact = Get(f, "contact");
                o.Address = Get(f, "address");
                o.Phone = Get(f, "phone");
                o.PostCode = Get(f, "postCode");
                if (string.IsNullOrEmpty(o.Contact) || string.IsNullOrEmpty(o.Address) || string.IsNullOrEmpty(o.Phone)) return Fail("请填写收货地址");
            }
            state.Orders.Add(o);
            SaveState();
            return Ok(o.Serial, "下单成功");
        }

        Answer GetOrderList(Dictionary<string, string> f)
        {
            string sid = Get(f, "sid");
            if (Find(sid) == null) return Fail("用户不存在");
            int page = int.Parse(Get(f, "page")), limit = int.Parse(Get(f, "limit"));
            List<OrderRecord> mine = state.Orders.Where(o => o.Sid == sid).Reverse().ToList();
            return Ok(new OrderRecordWithPage
            {
                OrderRecordList = mine.Skip((page - 1) * limit).Take(limit).ToList(), Page = page,
                Total = Math.Max(1, (mine.Count + limit - 1) / limit),
            });
        }

        Answer GetDefaultExpressAddress(Dictionary<string, string> f)
        {
            string sid = Get(f, "sid");
            if (Find(sid) == null) return Fail("用户不存在");
            ExpressAddress e;
            return Ok(state.Addresses.TryGetValue(sid, out e) ? e : new ExpressAddress { Sid = sid });
        }

        Answer UpdateExpressAddress(Dictionary<string, string> f)
        {
            string sid = Get(f, "sid");
            if (Find(sid) == null) return Fail("用户不存在");
            ExpressAddress e;
            if (!state.Addresses.TryGetValue(sid, out e)) state.Addresses[sid] = e = new ExpressAddress { Id = sid, Sid = sid };
            Fill(e, f, "Id", "Sid");
            SaveState();
            return Ok("保存成功", "保存成功");
        }

        // For in-process tests: a copy of the student's orders.
        public List<OrderRecord> Orders(string sid)
        {
            lock (gate) return state.Orders.Where(o => o.Sid == sid).ToList();
        }
    }
}
