// Windows Forms under Mono is not safe to drive from parallel test classes.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
