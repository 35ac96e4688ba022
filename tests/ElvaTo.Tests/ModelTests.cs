/*
 * Tests plain model logic: mapping mistake categories to names and back, mapping an ignore
 * report's api_from to its sourceType, and adding and removing CheckedChanged subscribers.
 */
using System;
using System.Collections.Generic;
using ElvaTo.Definitions;
using ElvaTo.Models.Corrections;
using ElvaTo.Models.Events;
using ElvaTo.Models.Services.Entities.Correction;
using Xunit;

namespace ElvaTo.Tests
{
    public class ModelTests
    {
        [Fact]
        public void CategoryNamesAndBack()
        {
            foreach (MistakeCategoryTypes type in Enum.GetValues(typeof(MistakeCategoryTypes)))
            {
                // Every defined category's name maps back to the same value.
                Assert.Equal(type, CorrectionCategoryModel.GetCategoryEnum(CorrectionCategoryModel.GetCategoryName(type)));
            }
            Assert.Equal("一般错误", CorrectionCategoryModel.GetCategoryName(MistakeCategoryTypes.Normal));
            Assert.Equal("未知错误", CorrectionCategoryModel.GetCategoryName((MistakeCategoryTypes)99));
            // An undefined value is named "未知错误", and that name maps back to High rather than to
            // 99, so the round trip holds only for defined values.
            Assert.Equal(MistakeCategoryTypes.High, CorrectionCategoryModel.GetCategoryEnum("未知错误"));
            var model = new CorrectionCategoryModel(MistakeCategoryTypes.Risk, 3);
            Assert.Equal(6, model.Index);
            Assert.Equal("风险提示", model.CategoryName);
        }

        [Fact]
        public void IgnoreReportSourceType()
        {
            var report = new MistakeIgnoreReportRequestEntity();
            // One report is reused, so each SetSourceType overwrites the previous result.
            foreach (var (from, type) in new[] { ("5", 10), ("16", 16), ("10", 17), ("15", 27) })
            {
                report.api_from = from;
                report.SetSourceType();
                Assert.Equal(type, report.sourceType);
            }
            report.api_from = "3";
            report.SetSourceType();
            // An unlisted api_from such as "3" also gives 27.
            Assert.Equal(27, report.sourceType);
        }

        [Fact]
        public void CheckedChangedReachesSubscribers()
        {
            var publisher = new CheckedChangedEventPublisher();
            var heard = new List<string>();
            CheckedChangedEventPublisher.CheckedChangedEventPublisherDelegate first = (c, l) => heard.Add($"1:{c}{l}");
            // Invoking with no subscribers records nothing and does not throw.
            publisher.Invoke(true, 0);
            publisher.CheckedChanged += first;
            publisher.CheckedChanged += (c, l) => heard.Add($"2:{c}{l}");
            // A null checked value prints as empty, giving "1:2".
            publisher.Invoke(null, 2);
            publisher.CheckedChanged -= first;
            // After first is removed, only the second subscriber hears.
            publisher.Invoke(false, 3);
            Assert.Equal(new[] { "1:2", "2:2", "2:False3" }, heard);
        }
    }
}
