/*
 * Enums for real-world terrain generation: download method, building, texture and roof kinds,
 * generation scope, elevation source, texture provider and update channel.
 */
using UnityEngine;

public enum RealWorldTerrainDownloadType { data, file, www }
public enum RealWorldTerrainGenerateBuildingPhase { house, wall}
public enum RealWorldTerrainGenerateTexture { noTexture, generateTextures}
public enum RealWorldTerrainGenerateType { full, terrain, texture, additional}
public enum RealWorldTerrainMaxElevation { autoDetect, realWorldValue}
public enum RealWorldTerrainOSMRoofType { dome, flat}
/// <summary>
/// Members are listed alphabetically, so their values 0 to 11 are alphabetical and give no
/// processing order of the phases.
/// </summary>
public enum RealWorldTerrainPhase {
	downloading, generateHeightmaps, generateOSMBuildings, generateOSMGrass, generateOSMRivers,
	generateOSMTrees, generateTerrains, generateTextures, idle, loadHeightmaps, savePrefab,
	unzipHeightmaps
}
public enum RealWorldTerrainTextureProvider { arcGIS, google, mapQuest, nokia, virtualEarth }
public enum RealWorldTerrainTextureType { satellite, terrain, relief }
public enum RealWorldTerrainUpdateType { all, alpha, beta, releaseCandidate, stable }
public enum RealWorldTerrainOSMBuildingType { house, wall}
