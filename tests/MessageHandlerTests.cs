/*
 * Checks that every value set on MessageHandler.Message, null included, reaches a PushMessageEvent
 * subscriber in the order it was set.
 */
using System.Collections.Generic;
using PalettePlayer;
using Xunit;

namespace Paltte_Tests
{
    public class MessageHandlerTests
    {
        [Fact]
        public void MessageReachesSubscribersNullIncluded()
        {
            var received = new List<object>();
            DlgGetObject listener = obj => received.Add(obj);
            MessageHandler.PushMessageEvent += listener;
            MessageHandler.Message = "正在加载网页...";
            MessageHandler.Message = null;
            // The event is static, so the listener is removed before asserting to keep it from
            // outliving this test.
            MessageHandler.PushMessageEvent -= listener;

            Assert.Equal(new object[] { "正在加载网页...", null }, received);
        }
    }
}
