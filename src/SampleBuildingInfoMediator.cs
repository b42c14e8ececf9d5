/// <summary>
/// The info menu mediator of the city buildings that need nothing beyond the base's buttons.
/// </summary>
public class SampleBuildingInfoMediator : BaseBuildingInfoMediator<BaseBuildingInfoView>
{
}
