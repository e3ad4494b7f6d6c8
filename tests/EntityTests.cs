/*
 * Checks that UpkFile and UpkManagerException, built with their default constructors, implement
 * INotifyPropertyChanged for binding.
 */
using System.ComponentModel;
using UpkManager.Entities;
using Xunit;

namespace SOLLENO.Tests
{
    public class EntityTests
    {
        [Fact]
        public void Entities_AreBindable()
        {
            Assert.IsAssignableFrom<INotifyPropertyChanged>(new UpkFile());
            Assert.IsAssignableFrom<INotifyPropertyChanged>(new UpkManagerException());
        }
    }
}
