// runepanet: small working replacement of the EPANET command-line runner. It hands the .inp to
// epanet-js (the EPANET engine, from npm), writes the report to the .rpt and prints it.
// Usage: node runepanet.mjs <file.inp> <file.rpt>
import { Project, Workspace } from "epanet-js";
import fs from "fs";

const [inp, rpt] = process.argv.slice(2);
const ws = new Workspace();
await ws.loadModule();
const model = new Project(ws);
ws.writeFile("net.inp", fs.readFileSync(inp, "utf8"));
let status = 0;
try {
  model.runProject("net.inp", "net.rpt", "net.out");
} catch (e) {
  console.log(String(e.message || e));
  status = 1;
}
const report = ws.readFile("net.rpt");
fs.writeFileSync(rpt, report);
process.stdout.write(report);
process.exit(status);
