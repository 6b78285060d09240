// runepanet: small working replacement of the EPANET command-line runner. It hands the .inp to
// epanet-js (the EPANET engine, from npm), writes the report to the .rpt and prints it; the report
// names EPANET's own input errors.
// Usage: node runepanet.mjs <file.inp> <file.rpt>
import { Project, Workspace } from "epanet-js";
import fs from "fs";
import path from "path";

const [inp, rpt] = process.argv.slice(2);
const name = path.basename(inp);
const ws = new Workspace();
await ws.loadModule();
const model = new Project(ws);
ws.writeFile(name, fs.readFileSync(inp, "utf8"));
let status = 0;
try {
  model.runProject(name, name + ".rpt", name + ".out");
} catch (e) {
  status = 1;
}
const report = ws.readFile(name + ".rpt");
fs.writeFileSync(rpt, report);
process.stdout.write(report);
process.exit(status);
