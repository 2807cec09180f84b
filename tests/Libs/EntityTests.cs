using System;
using Wellazo.Data.Entity.Core;
using Xunit;

namespace Tests.Libs
{
    public class EntityTests
    {
        public class Paper : BaseObject<Guid> { }
        public class Entry : BaseObject<int> { }

        [Fact]
        public void NewEntitiesGetGeneratedKeys()
        {
            var first = new Paper();
            Assert.NotEqual(Guid.Empty, first.Id);
            Assert.NotEqual(first.Id, new Paper().Id);
            // Only Guid keys are generated; int keys keep their default of 0.
            Assert.Equal(0, new Entry().Id);

            var before = DateTime.Now;
            // The DateTime generator yields the current local time.
            var time = new DefaultValueGenerator<DateTime>().Create();
            Assert.InRange(time, before, DateTime.Now);
        }
    }
}
